/*
 * Decides whether the signed-in company may view or download a job seeker's resume, records
 * downloads and lists them page by page. The access checks call Account.GetCurrentUserUsername and
 * Account.IsPassed, then consult application settings and download records, stopping at the first
 * rule that decides. Listing builds a field list, a joined table expression, WHERE fragments and
 * an order. It passes these to DB.MyExecutePage, which returns one page plus the record and page
 * counts through out parameters.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using ClassLibrary1;
namespace BrivaNor.BLL.Company
{
    /// <summary>
    /// 生成 Download 的摘要说明
    /// </summary>
    public class Download
    {
        public static int DownloadedResumeNum(string CompanyPName)
        {
            CompanyPName = CommonFunction.Str.StrEncode.FormatStr(CompanyPName);
            return DAL.Company.Download.DownloadedResumeNum(CompanyPName);
        }
        /// <summary>
        /// 是否可以查看求职者的完整信息
        /// </summary>
        /// <param name="Resume_ID"></param>
        /// <param name="message">如果用户不能查看完整信息，message返回信息</param>
        /// <returns></returns>
        public static bool CanViewFullResume(int Resume_ID, ref string message)
        {
            // Admins always pass. Otherwise the company must be signed in and verified. When
            // application setting PageLookMoney is anything other than "1" that is enough; when it
            // is "1" the company must already have a download record for this id. message is set
            // only when false is returned.
            HttpContext context = HttpContext.Current;
            if (Admin.Account.IsAdmin())//管理员可查看所有
            {
                return true;
            }

            string CompanyPname = Account.GetCurrentUserUsername();
            if (CompanyPname == "")
            {
                message = "您需要登陆才能查看该简历！";
                return false;
            }
            if (!Account.IsPassed(CompanyPname))
            {
                message = "贵企业未通过企业验证，请联系管理员！";
                return false;
            }
            if (context.Application["PageLookMoney"].ToString() != "1")
            {
                return true;
            }
            if (HaveDownloadedResume(CompanyPname, Resume_ID))
            {
                return true;
            }
            else
            {
                message= "您不能查看该简历！";
                return false;
            }
        }
        /// <summary>
        /// 是否需要下载简历
        /// </summary>
        /// <param name="WillJobID"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool CanDownloadResume(int WillJobID, ref string message)
        {
            // Only checks; it records nothing and changes no balance, and it has no admin bypass.
            // A company that already downloaded this resume passes without a balance check.
            // Otherwise its remaining points must be at least the PageLookMoneyText price: 5
            // remaining against a price of 10 fails, and 10 against 10 passes.
            HttpContext context = HttpContext.Current;
            string CompanyPname = Account.GetCurrentUserUsername();
            if (CompanyPname == "")
            {
                message = "您需要登陆才能下载改简历！";
                return false;
            }
            if (!Account.IsPassed(CompanyPname))
            {
                message = "贵企业未通过企业验证，请联系管理员！";
                return false;
            }
            if (HaveDownloadedResume(CompanyPname, WillJobID))
            {
                return true;
            }
            else
            {
                //判断点数
                int n = Money.GetRemainAmount(CompanyPname);
                // Throws if the application value is missing or not a whole number.
                int m = int.Parse(context.Application["PageLookMoneyText"].ToString());
                if (n < m)
                {
                    message = "您的可用点数不够,请充值！";
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// 已下载的指定企业的简历
        /// </summary>
        /// <param name="WillJobID"></param>
        /// <returns></returns>
        public static bool HaveDownloadedResume(string CompanyPName, int WillJobID)
        {
            // An empty name returns false without a database call; FormatStr is applied only after
            // that test.
            if (CompanyPName != "")
            {
                CompanyPName = CommonFunction.Str.StrEncode.FormatStr(CompanyPName);
                return DAL.Company.Download.HaveDownloadedResume(CompanyPName, WillJobID);
            }
            return false;
        }
        public static bool Delete(int ID, string CompanyPName)
        {
            CompanyPName = CommonFunction.Str.StrEncode.FormatStr(CompanyPName);
            return DAL.Company.Download.Delete(ID, CompanyPName);
        }
        public static bool Add(string CompanyPName, int WillJobID)
        {
            CompanyPName = CommonFunction.Str.StrEncode.FormatStr(CompanyPName);
            return DAL.Company.Download.Add(CompanyPName, WillJobID);
        }
        public static List<Model.Company.Download.Model.DownloadListItem> List(Model.Company.Download.Model.SearchKey Key, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            // Age comes from DATEDIFF in years, which counts calendar-year boundaries, so it can
            // be one above the age in full years. Because the CASE mixes '' with an integer, SQL
            // Server gives the column an integer type, and a NULL birthday comes back as 0.
            string sqlAllFields =" \r\n a.ID as DownloadID,a.DownloadDate,\r\n r.ID as ResumeID,\r\n r.JobID,\r\n isnull(p.Sex,'') as Sex,\r\n p.RealName,\r\n isnull(p.School,'') as School,\r\n isnull(p.Picture,'') as Picture,\r\n isnull(p.WorkYears,'') as WorkYears,\r\n case\r\n \twhen p.Birthday is null then ''\r\n \telse DATEDIFF(yy,p.Birthday,getdate())\r\n end as Age,\r\n r.PName,\r\n r.Jobtype\t,--工作性质：全职，兼职，实习等 enum类型\r\n r.JobID as JobTreeID,--工作类型 关联自JobTree表\r\n isnull(p.Professional,'') as Professional,--所学专业\r\n p.EducationTypeID,--学历 关联自表 EducationType\r\n isnull(et.name,'') as EducationTypeName ,\r\n p.WorkYears as ExperienceID, --工作经验 关联表ExperienceType\r\n isnull(ex.name,'') as ExperienceName ,\r\n r.TradeID, --工作经验 关联表TradeTree ,\r\n r.AddTime,\r\n r.LatestUpdate " ;
            DataTable dt = List(Key, Page, PageSize,sqlAllFields, out RecordCount,out PageCount);
            List<Model.Company.Download.Model.DownloadListItem> result = new List<Model.Company.Download.Model.DownloadListItem>();
            foreach (DataRow dr in dt.Rows)
            {
                // JobType converts the stored int to Model.Dictionary.Enums.JobType and shows its
                // description. JobTreeID and JobTreeName are both filled from r.JobID.
                // Convert.ToInt32 and ToDateTime throw on DBNull, so the numeric and date columns
                // read here must not be NULL.
                result.Add(new Model.Company.Download.Model.DownloadListItem()
                {
                    DownloadID = Convert.ToInt32(dr["DownloadID"]),
                    DownloadDate = Convert.ToDateTime(dr["DownloadDate"]),
                    Professional = dr["Professional"].ToString(),
                    JobType = CommonFunction.Data.EnumHelper.GetEnumDescription((Model.Dictionary.Enums.JobType)Convert.ToInt32(dr["Jobtype"])),
                    EducationTypeID = Convert.ToInt32(dr["EducationTypeID"]),
                    ExperienceID = Convert.ToInt32(dr["ExperienceID"]),
                    EducationTypeName = dr["EducationTypeName"].ToString(),
                    ExperienceName = dr["ExperienceName"].ToString(),
                    JobTreeID = dr["JobTreeID"].ToString(),
                    JobTreeName = dr["JobID"].ToString(),
                    Age = dr["Age"].ToString(),
                    Picture = dr["Picture"].ToString(),
                    PName = dr["PName"].ToString(),
                    RealName = dr["RealName"].ToString(),
                    Sex = dr["Sex"].ToString(),
                    WorkYears = dr["WorkYears"].ToString(),
                    AddTime = Convert.ToDateTime(dr["AddTime"]),
                    LatestUpdate = Convert.ToDateTime(dr["LatestUpdate"]),
                    ResumeID = Convert.ToInt32(dr["ResumeID"]),
                    School=dr["School"].ToString()
                });
            }
            return result;
        }
        /// <summary>
        /// Each filter adds a fragment starting with " and " for MyExecutePage to combine. Ids are
        /// appended as numbers, and names are appended with single quotes doubled. Rows are keyed
        /// on a.id and always ordered newest download first.
        /// </summary>
        private static DataTable List(Model.Company.Download.Model.SearchKey Key, int Page, int PageSize,string sqlAllFields ,out int RecordCount, out int PageCount)
        {
             string strTable=" QyDownWillJob a  join WillJob r on a.WillJobID=r.ID  join Person_Basemeans p on p.pname=r.pname  left join SalaryType st on st.id=r.SalaryTypeID  left join EducationType et on et.id=p.EducationTypeID  left join ExperienceType ex on ex.id=p.Workyears ";
            string sqlWhere = "";
            string strOrder = "";
            if (Key.ID.HasValue)
            {
                sqlWhere += " and a.id=" + Key.ID.Value + " ";
            }
            if (Key.WillJobID.HasValue)
            {
                sqlWhere += " and a.WillJobID=" + Key.WillJobID.Value + " ";
            }
            if (!string.IsNullOrEmpty(Key.PersonPName))
            {
                sqlWhere += " and r.pname='" + Key.PersonPName.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(Key.CompanyPName))
            {
                sqlWhere += " and a.CompanyPName='" + Key.CompanyPName.Replace("'", "''") + "' ";
            }

            strOrder = " a.id desc ";

            return BrivaNor.DAL.Basic.DB.MyExecutePage(sqlAllFields , strTable,
                sqlWhere, "a.id", strOrder,
                Page, PageSize, out RecordCount, out PageCount);
        }
    }
}
