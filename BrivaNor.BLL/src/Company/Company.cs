/*
 * Business-layer entry points for one company account's profile, keyed by the account name pname.
 * Most methods pass their string arguments through StrEncode.FormatStr and forward them to the
 * matching DAL.Company.Company call. The file-upload overloads of UpdateLogo and
 * UpdateBusinessLicense work together with FileManage: they resolve the user ID, let FileManage
 * write the new image, delete the old image named in the database, and then store the new name.
 * GetCompanyDetails creates a default row on first read. List4Show builds its own SQL for the
 * front-page company list and runs it through DbHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Model.Company.Account.Enums;
using BrivaNor.Model.Company.Company.Model;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.Company.Company.Enums;
using CompanyModel = BrivaNor.Model.Company.Company.Model;
namespace BrivaNor.BLL.Company
{
    /// <summary>
    /// 企业表的相关方法
    /// </summary>
    public class Company
    {
        /// <summary>
        /// 删除企业
        /// </summary>
        public static void Delete(int UserID)
        {
            // Looks up the account name from the user ID with Account.GetUserNameByUserID and
            // deletes by that name. Unlike the string overload, the name does not go through
            // FormatStr here.
            DAL.Company.Company.Delete(Account.GetUserNameByUserID(UserID));
        }
        /// <summary>
        /// 删除企业
        /// </summary>
        public static void Delete(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            BrivaNor.DAL.Company.Company.Delete(pname);
        }

        /// <summary>
        /// 是否开启留言
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static bool IsOpenGuestBook(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Company.Company.IsOpenGuestBook(pname);
        }

        /// <summary>
        /// 设置是否开启留言
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="OpenGuestBook"></param>
        public static void OpenGuestBook(string pname, bool OpenGuestBook)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            BrivaNor.DAL.Company.Company.OpenGuestBook(pname, OpenGuestBook);
        }

        /// <summary>
        /// 根据用户名获取企业营业执照路径
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static string GetBusinessLicense(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Company.Company.GetBusinessLicense(pname);
        }

        /// <summary>
        /// 根据用户名更新企业营业执照
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="BusinessLicense"></param>
        public static void UpdateBusinessLicense(string pname, string BusinessLicense)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            BusinessLicense = CommonFunction.Str.StrEncode.FormatStr(BusinessLicense);
            BrivaNor.DAL.Company.Company.UpdateBusinessLicense(pname, BusinessLicense);
        }

        /// <summary>
        /// 更新营业执照文件
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="fileUpload"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        public static bool UpdateBusinessLicense(string pname, System.Web.UI.WebControls.FileUpload fileUpload, ref string Error)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            // A null ID means no account has this name. In that case the else branch reports it
            // through Error and touches no file.
            int? userid = BrivaNor.BLL.Company.Account.GetUserIDByUserName(pname);
            if (userid != null)
            {
                bool HackAlert = false;
                string new_image_name = "";
                // The new file is written first. Only after that succeeds is the old file removed
                // and the stored name replaced. The old name must be read with GetBusinessLicense
                // before UpdateBusinessLicense overwrites it, or the delete would hit the new
                // image. On failure FileManage has already put its reason into Error, and nothing
                // is deleted or updated.
                if (BrivaNor.BLL.Company.FileManage.UploadBusinessLicense(userid.Value, pname, fileUpload, ref new_image_name, ref Error, ref HackAlert))
                {
                    //删除原来的图片
                    BrivaNor.BLL.Company.FileManage.DeleteBusinessLicenseImage(BrivaNor.BLL.Company.Company.GetBusinessLicense(pname));
                    //更新数据
                    BrivaNor.BLL.Company.Company.UpdateBusinessLicense(pname, new_image_name);
                    return true;
                }
            }
            else
            {
                Error = "用户不存在！";
            }
            return false;
        }

        /// <summary>
        /// 根据用户名得到企业logo
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static string GetLogo(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Company.Company.GetLogo(pname);
        }

        /// <summary>
        /// 更新头像
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="Logo"></param>
        public static void UpdateLogo(string pname, string Logo)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            Logo = CommonFunction.Str.StrEncode.FormatStr(Logo);
            BrivaNor.DAL.Company.Company.UpdateLogo(pname, Logo);
        }

        /// <summary>
        /// 根据用户名更新企业头像
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="fileUpload"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        public static bool UpdateLogo(string pname, System.Web.UI.WebControls.FileUpload fileUpload, ref string Error)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            int? userid = BrivaNor.BLL.Company.Account.GetUserIDByUserName(pname);
            if (userid != null)
            {
                bool HackAlert = false;
                string new_image_name = "";
                // Follows the same order as the license overload. After a successful upload,
                // GetLogo reads the old name for DeleteLogoImage, which clears it from both the
                // small and big folders. Only then does UpdateLogo store the new name.
                if (BrivaNor.BLL.Company.FileManage.UploadLogoImage(userid.Value, pname, fileUpload, ref new_image_name, ref Error, ref HackAlert))
                {
                    //删除原来的图片
                    BrivaNor.BLL.Company.FileManage.DeleteLogoImage(BrivaNor.BLL.Company.Company.GetLogo(pname));
                    //更新数据
                    BrivaNor.BLL.Company.Company.UpdateLogo(pname, new_image_name);
                    return true;
                }
            }
            else
            {
                Error = "用户不存在！";
            }
            return false;
        }

        /// <summary>
        /// 根据用户名获取企业信息
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static DataTable GetCompanyDetails(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            DataTable result = BrivaNor.DAL.Company.Company.GetCompanyDetails(pname);
            // An account without a company row gets one from CreateDefaultCompanyDetails and is
            // read again, so callers receive the new row instead of an empty table. The second
            // read is returned as is, even if it is still empty.
            if (result.Rows.Count == 0)
            {
                BrivaNor.DAL.Company.Company.CreateDefaultCompanyDetails(pname);
                result = BrivaNor.DAL.Company.Company.GetCompanyDetails(pname);
            }
            return result;
        }

        /// <summary>
        /// 根据用户名获取企业城市
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static string GetCompanyCity(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Company.Company.GetCompanyCity(pname);
        }

        /// <summary>
        /// 更新企业联系方式
        /// </summary>
        /// <param name="Person"></param>
        /// <param name="Bumen"></param>
        /// <param name="Post"></param>
        /// <param name="Mobile"></param>
        /// <param name="Fax"></param>
        /// <param name="QQ"></param>
        /// <param name="Email"></param>
        /// <param name="Address"></param>
        /// <param name="WebSite"></param>
        public static void UpdateContact(string pname, string Person, string Bumen, string Post, string Mobile, string Fax, string QQ, string Email, string Address, string WebSite)
        {
            // Every contact field, not only pname, goes through FormatStr before the update.
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            Person = CommonFunction.Str.StrEncode.FormatStr(Person);
            Bumen = CommonFunction.Str.StrEncode.FormatStr(Bumen);
            Post = CommonFunction.Str.StrEncode.FormatStr(Post);
            Mobile = CommonFunction.Str.StrEncode.FormatStr(Mobile);
            Fax = CommonFunction.Str.StrEncode.FormatStr(Fax);
            QQ = CommonFunction.Str.StrEncode.FormatStr(QQ);
            Email = CommonFunction.Str.StrEncode.FormatStr(Email);
            Address = CommonFunction.Str.StrEncode.FormatStr(Address);
            WebSite = CommonFunction.Str.StrEncode.FormatStr(WebSite);
            BrivaNor.DAL.Company.Company.UpdateContact(pname, Person, Bumen, Post, Mobile, Fax, QQ, Email, Address, WebSite);
        }

        /// <summary>
        /// 更新企业信息
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="CompanySizeTypeID"></param>
        /// <param name="TradeID"></param>
        /// <param name="CompanyTypeID"></param>
        /// <param name="CityID"></param>
        /// <param name="CompanyStartDate"></param>
        /// <param name="CompanyName"></param>
        /// <param name="RegisterMoney"></param>
        /// <param name="Introduce"></param>
        /// <param name="Fuli"></param>
        public static void UpdateDetails(string pname, int CompanySizeTypeID, int TradeID, int CompanyTypeID, int CityID, DateTime CompanyStartDate, string CompanyName, int RegisterMoney, string Introduce, string Fuli)
        {
            // Only the string fields are formatted. The IDs, the date and RegisterMoney reach the
            // DAL unchanged.
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            CompanyName = CommonFunction.Str.StrEncode.FormatStr(CompanyName);
            Introduce = CommonFunction.Str.StrEncode.FormatStr(Introduce);
            Fuli = CommonFunction.Str.StrEncode.FormatStr(Fuli);
            BrivaNor.DAL.Company.Company.UpdateDetails(pname, CompanySizeTypeID, TradeID, CompanyTypeID, CityID, CompanyStartDate, CompanyName, RegisterMoney, Introduce, Fuli);
        }

        /// <summary>
        /// 更新企业注册时信息
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="CompanyName"></param>
        /// <param name="ContactPerson"></param>
        /// <param name="ContactPersonMobile"></param>
        /// <param name="BusinessLicense"></param>
        public static void UpdateDetails4Register(string pname, string CompanyName, string ContactPerson, string ContactPersonMobile, string BusinessLicense)
        {
            // Unlike the other update methods, the arguments here reach the DAL without passing
            // through FormatStr.
            BrivaNor.DAL.Company.Company.UpdateDetails4Register(pname, CompanyName, ContactPerson, ContactPersonMobile, BusinessLicense);
        }

        /// <summary>
        /// 地图放大镜
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public static void UpdateMapKey(string pname, double x, double y)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            BrivaNor.DAL.Company.Company.UpdateMapKey(pname, x, y);
        }



        /// <summary>
        /// 按搜索条件列出前台显示的“热招企业”列表
        /// </summary>
        /// <param name="ShowNum">显示前多少条，一般为10</param>
        /// <returns></returns>
        public static List<CompanyModel.CompanyListItem> List4Show(CompanySearchKey Key, int ShowNum)
        {
            // The query is built from four parts: field list, table with joins, where clause and
            // order by. The filters below extend these before a single SELECT TOP runs.
            HttpContext context = HttpContext.Current;
            //显示字段，字段名格式示例：tableA.ID as tableA_ID
            string sqlAllFields = @"a.id as ID,
a.pname as CompanyPname,
isnull(a.qyname,'') as CompanyName ,
a.Up_Time as LatestUpdate,
isnull(a.qyimg,'') as CompanyLogo,
a.famous as FamousType,
a.Piczp as ImageRecruitment";
            //表名格式示例：tableA inner join tableB on tableB.ID=tableA.ID
            string sqlTable = "Company_Basemeans a";
            //查询条件示例：Column1 like 'K%'
            string sqlWhere = " a.Up_Time is not null ";
            //排序字段示例：Column1 DESC,Column2 ASC
            string sqlOrderBy = "a.Up_Time desc ";
            // FromCity is text, and only a value that parses as an int adds the FromTree join. The
            // join keeps companies whose qyfromid is that node or a direct child of it. For
            // example, FromCity "12" keeps rows where c.id=12 or c.pid=12. A non-numeric value is
            // ignored, and then no city filter applies.
            if (!string.IsNullOrEmpty(Key.FromCity))
            {
                int fromCityID;
                if (int.TryParse(Key.FromCity, out fromCityID))
                {
                    sqlTable = sqlTable + " join FromTree c on a.qyfromid=c.id and (c.id=" + fromCityID + " or c.pid=" + fromCityID + " ) ";
                }
            }
            // A set Trade joins tradeTree on an exact id match, so only companies with that
            // TradeID remain.
            if (Key.Trade != null&&Key.Trade.HasValue)
            {
                sqlTable = sqlTable + " join tradeTree t on a.TradeID=t.id and t.id=" + Key.Trade.Value+" ";
            }
            // Unless the application setting isPastShow equals "显示", only companies whose
            // Company_Login row has isPast equal to State.Passed are listed. The setting must
            // exist, because ToString is called on it without a null check.
            if (context.Application["isPastShow"].ToString() != "显示")
            {
                sqlTable += " join Company_Login cc on a.pname=cc.qyname ";
                sqlWhere = sqlWhere + " and cc.isPast=" + (int)BrivaNor.Model.Company.Account.Enums.State.Passed + " ";
            }
            // Any other OrderBy value keeps the default a.Up_Time desc set above.
            switch (Key.OrderBy)
            {
                case CompanyOrderbyType.ID:
                    sqlOrderBy = "a.id desc";
                    break;
                case CompanyOrderbyType.LatestUpdate:
                    sqlOrderBy = "a.Up_Time desc";
                    break;
            }
            // ShowNum becomes the TOP count, so 10 returns at most ten rows. The where clause
            // always starts with a.Up_Time is not null, which keeps the Convert.ToDateTime of
            // LatestUpdate below from meeting DBNull.
            DataTable DT = DbHelper.ExecuteTable("select top " + ShowNum + " " + sqlAllFields + " from " + sqlTable + " where " + sqlWhere + " order by " + sqlOrderBy);
            List<CompanyModel.CompanyListItem> CompanyList = new List<CompanyModel.CompanyListItem>();
            // Each row is mapped by column alias. DataRow lookup falls back to a case-insensitive
            // match, so dr["id"] finds the ID alias. FamousType and ImageRecruitment come back as
            // integers and are cast straight to their enums.
            foreach (DataRow dr in DT.Rows)
            {
                CompanyList.Add(new CompanyModel.CompanyListItem()
                {
                    CompanyName = dr["CompanyName"].ToString(),
                    CompanyPname = dr["CompanyPname"].ToString(),
                    ID = Convert.ToInt32(dr["id"]),
                    LatestUpdate = Convert.ToDateTime(dr["LatestUpdate"]),
                    CompanyLogo = dr["CompanyLogo"].ToString(),
                    FamousType=(FamousType)Convert.ToInt32(dr["FamousType"]),
                    ImageRecruitment=(ImageRecruitment)Convert.ToInt32(dr["ImageRecruitment"])
                });
            }
            return CompanyList;
        }

    }
}
