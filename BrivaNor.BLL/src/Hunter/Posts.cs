/*
 * Serves the headhunting job posts: paged, filtered listing plus single-post read, add, update,
 * delete and open/closed status change. Both List overloads pass a column list to List4Show.
 * List4Show adds the joined tables and a WHERE fragment built from the PostSearchkey, then calls
 * DB.MyExecutePage and returns a DataTable that List maps into PostListItem objects. The other
 * methods pass their arguments to BrivaNor.DAL.Hunter.Posts. Before that, Add, Update and Delete
 * run their string arguments through StrEncode.FormatStr.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using BrivaNor.Model.Hunter.Model;
using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.BLL.Hunter
{
    /// <summary>
    ///猎头招聘
    /// </summary>
    public class Posts
    {
        /// <summary>
        /// Returns only the first page, with ShowNum rows per page. The total record and page
        /// counts are thrown away.
        /// </summary>
        public static List<PostListItem> List(PostSearchkey Key, int ShowNum)
        {
            int pRecordCount, pPageCount;
            int curPage = 1;    //当前查看页
            int pageSize = ShowNum;    //每页显示条数
            // The starting 1s never reach the caller, because MyExecutePage assigns both as out
            // parameters and replaces them.
            pRecordCount = 1; //总条数 				
            pPageCount = 1;

            return List(Key, curPage, pageSize, ref pRecordCount, ref pPageCount);
        }

        /// <summary>
        /// The aliases in this column list must match the Row[...] names read below. Renaming one
        /// alias without the other makes the row lookup fail at run time.
        /// </summary>
        public static List<PostListItem> List(PostSearchkey Key ,int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            string sqlAllFields = " ";
            // Each column starts with a line break and ends with a comma except the last one, so
            // the text can be placed straight after SELECT. The isnull wrappers turn missing
            // joined names into empty strings.
            sqlAllFields += "\r\n    h.id as Hunter_Post_ID,";
            sqlAllFields += "\r\n    h.pname as CompanyPName,";
            sqlAllFields += "\r\n    isnull(j.name,'') as PostTypeName,";
            sqlAllFields += "\r\n    h.jobclass as PostName,";
            sqlAllFields += "\r\n    h.jobclassid as JobTreeID,";
            sqlAllFields += "\r\n    h.jobfrom as WorkCity,";
            sqlAllFields += "\r\n    isnull(c.qyname,'') as CompanyName,";
            sqlAllFields += "\r\n    h.jobtitle as Title,";
            sqlAllFields += "\r\n    h.jobyear as WorkExperience,";
            sqlAllFields += "\r\n    isnull(s.name,'') as Salary,";
            sqlAllFields += "\r\n    h.jobman as PersonNum,";
            sqlAllFields += "\r\n    h.jobxl as Education,";
            sqlAllFields += "\r\n    h.jobxz as JobType,";
            sqlAllFields += "\r\n    h.addtime as AddTime,";
            sqlAllFields += "\r\n    h.ispast as IsPast";

            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);

            List<PostListItem> Pl = new List<PostListItem>();
            // Convert.ToInt32 and Convert.ToDateTime throw on DBNull, so Hunter_Post_ID, JobTreeID
            // and AddTime must be non-null in every row. ToString on the other columns turns
            // DBNull into an empty string.
            foreach (DataRow Row in dt.Rows)
            {
                Pl.Add(new PostListItem
                {
                    Hunter_Post_ID = Convert.ToInt32(Row["Hunter_Post_ID"]),
                    JobTreeID = Convert.ToInt32(Row["JobTreeID"]),
                    CompanyPName = Row["CompanyPName"].ToString(),
                    PostTypeName = Row["PostTypeName"].ToString(),
                    PostName = Row["PostName"].ToString(),
                    WorkCity = Row["WorkCity"].ToString(),
                    CompanyName = Row["CompanyName"].ToString(),
                    Title = Row["Title"].ToString(),
                    WorkExperience = Row["WorkExperience"].ToString(),
                    Salary = Row["Salary"].ToString(),
                    PersonNum = Row["PersonNum"].ToString(),
                    Education = Row["Education"].ToString(),
                    JobType = Row["JobType"].ToString(),
                    AddTime = Convert.ToDateTime(Row["AddTime"]),
                    IsPast = Row["IsPast"].ToString()
                });
            }
            return Pl;
        }

        /// <summary>
        /// Builds the FROM and WHERE text for post searches and leaves paging and counting to
        /// MyExecutePage. Each filter is added only when its key field is set.
        /// </summary>
        private static DataTable List4Show(PostSearchkey Key, int Page, int PageSize, string sqlAllFields,
            ref int RecordCount, ref int PageCount)
        {
            // The inner join to Company_Basemeans drops posts with no matching company pname. The
            // left joins keep posts whose salary or job tree row is missing.
            string sqlFromTables = @" Hunter_Manage h 
 join Company_Basemeans c on c.pname=h.pname 
 left join HunterSalaryType s on h.jobmoney=s.id 
 left join JobTree j on h.jobclassid=j.id ";
            string sqlCondition = "";

            if (!string.IsNullOrEmpty(Key.Key))
            {
                // Single quotes in the keyword are doubled so they stay inside the quoted LIKE
                // patterns. One keyword is matched against job class, title, company name, work
                // city and job tree name.
                string keyword = Key.Key.Replace("'", "''");
                sqlCondition += " and (h.jobclass like '%" + keyword + "%' or h.jobtitle like '%" + keyword + "%' or c.qyname like '%" + keyword + "%' or h.jobfrom like '%" + keyword + "%'or j.name like '%" + keyword + "%' )";
            }

            if (Key.HunterSalaryTypeID != null)
            {
                sqlCondition += " and h.jobmoney=" + Key.HunterSalaryTypeID.Value.ToString();
            }

            // Matches posts in the given category or in any category whose parent id is that
            // value. For example, JobTreeID 5 gives "h.jobclassid=5 or j.pid=5", which covers one
            // level of children.
            if (Key.JobTreeID != null)
            {
                sqlCondition += " and (h.jobclassid=" + Key.JobTreeID.Value.ToString() + " or j.pid=" + Key.JobTreeID.Value.ToString() + ")";
            }

            if (Key.IsPast != null)
            {
                // The bool is stored as one of two fixed status texts. UpdateIsPastStatus must use
                // the same two literals, or filtering and updating will stop agreeing.
                sqlCondition += " and h.ispast='" + (Key.IsPast.Value ? "猎头中.." : "申请猎头") + "'";
            }
            if (!string.IsNullOrEmpty(Key.ComnpanyPName))
            {
                sqlCondition += " and h.pname = '" + StrEncode.FormatStr(Key.ComnpanyPName) + "'  ";
            }
            // Every clause begins with " and", four characters. Cutting them off removes the first
            // connector. For example, " and h.jobmoney=3" becomes " h.jobmoney=3".
            if (sqlCondition != "") { sqlCondition = sqlCondition.Substring(4); }

            string sqlOrderBy = " h.id desc";

            // h.id is passed as the key column, and results are sorted newest id first.
            return BrivaNor.DAL.Basic.DB.MyExecutePage(sqlAllFields, sqlFromTables, sqlCondition, "h.id", sqlOrderBy, Page, PageSize, out RecordCount, out PageCount);

        }


        /// <summary>
        /// Maps the flag to the same status literals that List4Show filters on.
        /// </summary>
        public static bool UpdateIsPastStatus(int PostID,bool IsPast)
        {
            return BrivaNor.DAL.Hunter.Posts.UpdateIsPastStatus(PostID, IsPast ? "猎头中.." : "申请猎头");
        }


        public static bool Delete(int PostID,string Pname)
        {
            Pname = StrEncode.FormatStr(Pname);
            return BrivaNor.DAL.Hunter.Posts.Delete(PostID, Pname);
        }


        /// <summary>
        /// Returns the first matching row, or null when the DAL finds no post for this id and
        /// Pname.
        /// </summary>
        public static System.Data.DataRow GetPost(int PostID, string Pname)
        {
            System.Data.DataTable dt = BrivaNor.DAL.Hunter.Posts.GetPost(PostID, Pname);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }



        /// <summary>
        /// Returns the DAL table for the id as it is, with no Pname argument and no reduction to a
        /// single row.
        /// </summary>
        public static System.Data.DataTable GetPostDataTable(int PostID)
        {
            return BrivaNor.DAL.Hunter.Posts.GetPost(PostID);
        }


        /// <summary>
        /// Every string argument is run through FormatStr before the DAL call. The int arguments
        /// are passed unchanged.
        /// </summary>
        public static bool Add( string Pname, int sJobClassID, 
            string sJobClass, string sJobFrom, 
            string sJobTitle, string sJobYear, 
            int sJobMoney, int sJobMan, 
            string sJobxl, string sjobxz, 
            string Requirements, string Contacts)
        {
            Pname = StrEncode.FormatStr(Pname);
            sJobClass = StrEncode.FormatStr(sJobClass);
            sJobFrom = StrEncode.FormatStr(sJobFrom);
            sJobTitle = StrEncode.FormatStr(sJobTitle);
            sJobYear = StrEncode.FormatStr(sJobYear);
            sJobxl = StrEncode.FormatStr(sJobxl);
            sjobxz = StrEncode.FormatStr(sjobxz);
            Requirements = StrEncode.FormatStr(Requirements);
            Contacts = StrEncode.FormatStr(Contacts);

            return BrivaNor.DAL.Hunter.Posts.Add(Pname, sJobClassID, sJobClass, sJobFrom, sJobTitle, sJobYear,
            sJobMoney, sJobMan, sJobxl, sjobxz, Requirements, Contacts);

        }


        /// <summary>
        /// Same preparation as Add, with PostID naming the record to change.
        /// </summary>
        public static bool Update(int PostID, string Pname, int sJobClassID,
            string sJobClass, string sJobFrom,
            string sJobTitle, string sJobYear,
            int sJobMoney, int sJobMan,
            string sJobxl, string sjobxz,
            string Requirements, string Contacts)
        {
            Pname = StrEncode.FormatStr(Pname);
            sJobClass = StrEncode.FormatStr(sJobClass);
            sJobFrom = StrEncode.FormatStr(sJobFrom);
            sJobTitle = StrEncode.FormatStr(sJobTitle);
            sJobYear = StrEncode.FormatStr(sJobYear);
            sJobxl = StrEncode.FormatStr(sJobxl);
            sjobxz = StrEncode.FormatStr(sjobxz);
            Requirements = StrEncode.FormatStr(Requirements);
            Contacts = StrEncode.FormatStr(Contacts);
            return BrivaNor.DAL.Hunter.Posts.Update(PostID, Pname, sJobClassID, sJobClass, sJobFrom, sJobTitle, sJobYear,
            sJobMoney, sJobMan, sJobxl, sjobxz, Requirements, Contacts);
        }





    }
}
