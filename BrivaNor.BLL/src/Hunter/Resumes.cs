/*
 * Serves headhunting resumes: status change, single read, delete, add, and paged, filtered
 * listing. Both List overloads pass the same column list to List4Show. List4Show builds the FROM
 * and WHERE text from a ResumeSearchkey and calls DB.MyExecutePage. The rows that come back are
 * mapped into ResumeListItem objects. Add runs every string field through StrEncode.FormatStr
 * first. The remaining methods pass their arguments straight to BrivaNor.DAL.Hunter.Resumes.
 */
using System;
using System.Collections.Generic;
using BrivaNor.Model.Hunter.Model;
using BrivaNor.Model.Hunter.Enums;
using System.Data;
using System.Data.Common;
using BrivaNor.BLL.CommonFunction.Str;


namespace BrivaNor.BLL.Hunter
{
    /// <summary>
    /// 简历业务类
    /// </summary>
    public class Resumes
    {
        /// <summary>
        /// 更改状态
        /// </summary>
        /// <param name="Hunter_Resume_ID">记录ID</param>
        /// <param name="Status">要更改的状态值(必须是简历状态枚举类型的)</param>
        public static void ChangeStatus
            (int Hunter_Resume_ID,ResumeStatus Status)
        {
            // The enum value is passed through unchanged.
            BrivaNor.DAL.Hunter.Resumes.ChangeStatus(Hunter_Resume_ID, Status);
        }

        public static System.Data.DataTable GetDataTable(int Hunter_Resume_ID)
        {
            return BrivaNor.DAL.Hunter.Resumes.Get(Hunter_Resume_ID);
        }

        /// <summary>
        /// Returns the first row of the DAL result, or null when no resume has that id.
        /// </summary>
        public static System.Data.DataRow Get(int Hunter_Resume_ID)
        {
            DataTable dt = BrivaNor.DAL.Hunter.Resumes.Get(Hunter_Resume_ID);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }

        /// <summary>
        /// 删除一条简历记录
        /// </summary>
        /// <param name="Hunter_Resume_ID"></param>
        /// <returns>始终返回true</returns>
        public static bool Delete(int Hunter_Resume_ID)
        {
            // The DAL call's result is not examined. Any exception it throws still reaches the
            // caller.
            BrivaNor.DAL.Hunter.Resumes.Delete(Hunter_Resume_ID);
            return true;
        }

        /// <summary>
        /// 向数据库增加一条简历记录（所有参数均不能为null，否则异常）
        /// </summary>
        public static void Add(
            string Resume,      //简历文本
            string DesireCity,  //期望工作城市
            string DesirePostDescription,   //期望职位的附加描述
            string Email,   //个人Email地址
            string GootAt,  //擅长领域或才艺
            string Hometown,   //个人的家乡
            string Mobile,  //手机
            string Name,    //姓名
            DateTime Birthday,    //生日
            string NowCity,    //当前所在城市
            string NowPost, //当前职称
            string Specialty,   //个人专长
            string Tel, //固定电话

            int Degree_Level_ID,    //学历级别ID
            int Desire_Salary_Level_ID, //打算的薪金等级ID（相对应的是创建一个简历记录时设置的对应值）
            int DesirePost, //期望职位类别ID
            int Marriage,   //必须是 BrivaNor.Model.Hunter.Enums.MarriageType枚举类型代表的值
            int Sex,    //必须是 BrivaNor.Model.Hunter.Enums.SexType枚举类型代表的值
            int WorkYear    //工作经验年限ID（相对应的是创建一个简历记录时设置的对应值）
            )
        {

            // Only the string parameters are formatted. Birthday and the six int ids reach the DAL
            // unchanged.
            Resume = StrEncode.FormatStr(Resume);
            DesireCity = StrEncode.FormatStr(DesireCity);
            DesirePostDescription = StrEncode.FormatStr(DesirePostDescription);
            Email = StrEncode.FormatStr(Email);
            GootAt = StrEncode.FormatStr(GootAt);
            Hometown = StrEncode.FormatStr(Hometown);
            Mobile = StrEncode.FormatStr(Mobile);
            Name = StrEncode.FormatStr(Name);
            NowCity = StrEncode.FormatStr(NowCity);
            NowPost = StrEncode.FormatStr(NowPost);
            Specialty = StrEncode.FormatStr(Specialty);
            Tel = StrEncode.FormatStr(Tel);

            BrivaNor.DAL.Hunter.Resumes.Add(Resume, DesireCity, DesirePostDescription, Email, GootAt, Hometown, Mobile,
                Name, Birthday, NowCity, NowPost, Specialty, Tel, Degree_Level_ID, Desire_Salary_Level_ID,
                DesirePost, Marriage, Sex, WorkYear);
        }

        /// <summary>
        /// The aliases DesirePostName, EducationName and SalaryName in the column list must match
        /// the Row[...] names read in the loop. The page number, size and both counts are handled
        /// by MyExecutePage.
        /// </summary>
        public static List<ResumeListItem> List(ResumeSearchkey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            string sqlAllFields = " a.Hometown,a.Hunter_Resume_ID,a.Name,a.Sex,d.name DesirePostName,a.DesirePostDescription,c.Name as EducationName,a.AddDate,a.status,a.WorkYear,a.NowCity,s.Name as SalaryName ";

            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);

            List<ResumeListItem> Pl = new List<ResumeListItem>();

            foreach (DataRow Row in dt.Rows)
            {
                // The column is selected as "a.status" but read as Row["Status"]. This works
                // because DataTable column lookup falls back to a case-insensitive match. The
                // stored integer is cast directly to ResumeStatus, and a null in Hunter_Resume_ID,
                // AddDate or status makes Convert throw.
                Pl.Add(new ResumeListItem
                {
                    Hometown = Row["Hometown"].ToString(),
                    Name = Row["Name"].ToString(),
                    Hunter_Resume_ID = Convert.ToInt32(Row["Hunter_Resume_ID"]),
                    AddDate = Convert.ToDateTime(Row["AddDate"]),
                    DesirePostDescription = Row["DesirePostDescription"].ToString(),
                    DesirePostName = Row["DesirePostName"].ToString(),
                    EducationName = Row["EducationName"].ToString(),
                    NowCity = Row["NowCity"].ToString(),
                    SalaryName = Row["SalaryName"].ToString(),
                    Sex = Row["Sex"].ToString(),
                    Status = (ResumeStatus)Convert.ToInt32(Row["Status"]),
                    WorkYear = Row["WorkYear"].ToString()
                });
            }
            return Pl;

        }
        //编辑栏目查询
        public static List<ResumeListItem> List(ResumeSearchkey Key, int PopNum)
        {
            string sqlAllFields = " a.Hometown,a.Hunter_Resume_ID,a.Name,a.Sex,d.name DesirePostName,a.DesirePostDescription,c.Name as EducationName,a.AddDate,a.status,a.WorkYear,a.NowCity,s.Name as SalaryName ";

            int Page = 1;
            int PageSize = PopNum;
            int RecordCount = 0;
            // These zeros are replaced, because MyExecutePage assigns both counts as out
            // parameters.
            int PageCount = 0;
            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);

            List<ResumeListItem> Pl = new List<ResumeListItem>();

            foreach (DataRow Row in dt.Rows)
            {
                Pl.Add(new ResumeListItem
                {
                    Hometown = Row["Hometown"].ToString(),
                    Name = Row["Name"].ToString(),
                    Hunter_Resume_ID = Convert.ToInt32(Row["Hunter_Resume_ID"]),
                    AddDate = Convert.ToDateTime(Row["AddDate"]),
                    DesirePostDescription = Row["DesirePostDescription"].ToString(),
                    DesirePostName = Row["DesirePostName"].ToString(),
                    EducationName = Row["EducationName"].ToString(),
                    NowCity = Row["NowCity"].ToString(),
                    SalaryName = Row["SalaryName"].ToString(),
                    Sex = Row["Sex"].ToString(),
                    Status = (ResumeStatus)Convert.ToInt32(Row["Status"]),
                    WorkYear = Row["WorkYear"].ToString()
                });
            }
            return Pl;

        }

        /// <summary>
        /// Each filter is added only when its key field is non-null. With no filters set, an empty
        /// condition is passed on.
        /// </summary>
        private static DataTable List4Show(ResumeSearchkey Key, int Page, int PageSize, string sqlAllFields, ref int RecordCount, ref int PageCount)
        {
            // The inner join to EducationType drops resumes with no matching education row. The
            // left joins keep resumes whose desired post or salary row is missing.
            string sqlFromTables = @" Hunter_Resumes a  join EducationType c on a.EducationTypeID=c.ID  left join JobTree d on a.DesirePost=d.id left join HunterSalaryType s on a.SalaryTypeID=s.id";
            string sqlCondition = "";

            if (Key.Status != null)
            {
                // The enum's integer value is written into the SQL. The column name is
                // unqualified, so it must stay unique across the joined tables.
                sqlCondition += " and status=" + (int)Key.Status.Value; //状态。
            }
            if (Key.JobTreeID != null)
            {
                // Matches the desired post itself or any post whose parent is that id. For
                // example, 7 gives "d.id = 7 or d.pid = 7".
                sqlCondition += " and ( d.id = " + Key.JobTreeID.Value.ToString() + " or d.pid = " + Key.JobTreeID.Value.ToString() + " ) ";

            }
            if (Key.SalaryTypeID != null)
            {
                sqlCondition += " and s.id = " + Key.SalaryTypeID.Value.ToString() + "  ";
            }
            // Strips the leading " and" (four characters) from the first clause, as in the post
            // search.
            if (sqlCondition != "") { sqlCondition = sqlCondition.Substring(4); }

            string sqlOrderBy = " a.Hunter_Resume_ID desc";

            // Results are ordered by resume id, highest first, with that column passed as the
            // paging key.
            return BrivaNor.DAL.Basic.DB.MyExecutePage(sqlAllFields, sqlFromTables, sqlCondition, "a.Hunter_Resume_ID", sqlOrderBy, Page, PageSize, out RecordCount, out PageCount);
        }
    }


}
