/*
 * Business layer for hunter posts. List queries build their SQL text here and page through
 * DB.MyExecutePage, while single-row reads, writes and status changes go through DAL.Hunter.Posts.
 * The short List overload fixes page 1 and calls the paging List, which passes an aliased column
 * list to List4Show and maps each returned row into a PostListItem. The boolean IsPast is stored
 * in h.ispast as one of two string literals. Both List4Show and UpdateIsPastStatus do that
 * mapping, so their literals must match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrivaNor.Model.Hunter.Enums;
using BrivaNor.Model.Hunter.Model;

namespace BrivaNor.BLL.Hunter
{
    public class Posts
    {
        #region 列表

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="ShowNum">显示条数</param>
        /// <returns></returns>
        public static List<PostListItem> List(PostSearchkey Key, int ShowNum)
        {
            // Returns the newest ShowNum posts as page 1 with PageSize equal to ShowNum. The
            // counts filled in by the paging overload are discarded.
            int Page = 1;
            int PageSize = ShowNum;
            int RecordCount = 1;
            int PageCount = 1;
            return List(Key, Page, PageSize, ref RecordCount, ref PageCount);
        }

        /// <summary>
        /// 列表
        /// </summary>
        public static List<PostListItem> List(PostSearchkey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // Each alias here is the column name read back below; the '\r\n' pieces only break the
            // SQL text into lines.
            string sqlAllFields = " ";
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
            List<PostListItem> list = new List<PostListItem>();
            foreach (DataRow row in dt.Rows)
            {

                // Hunter_Post_ID, JobTreeID and AddTime are converted without isnull, so a NULL in
                // any of them makes Convert throw. The joined names use isnull, and other text
                // columns turn DBNull into '' through ToString or Convert.ToString.
                list.Add(new PostListItem()
                {
                    Hunter_Post_ID = Convert.ToInt32(row["Hunter_Post_ID"]),
                    JobTreeID = Convert.ToInt32(row["JobTreeID"]),
                    CompanyPName = row["CompanyPName"].ToString(),
                    PostTypeName = row["PostTypeName"].ToString(),
                    PostName = row["PostName"].ToString(),
                    WorkCity = row["WorkCity"].ToString(),
                    CompanyName = row["CompanyName"].ToString(),
                    Title = row["Title"].ToString(),
                    WorkExperience = row["WorkExperience"].ToString(),
                    Salary = row["Salary"].ToString(),
                    PersonNum = row["PersonNum"].ToString(),
                    Education = row["Education"].ToString(),
                    JobType = row["JobType"].ToString(),
                    AddTime = Convert.ToDateTime(row["AddTime"]),
                    IsPast = Convert.ToString(row["IsPast"]),
                });
            }
            return list;
        }

        private static DataTable List4Show(PostSearchkey Key, int Page, int PageSize, string sqlAllFields, ref int RecordCount, ref int PageCount)
        {
            // The inner join to Company_Basemeans keeps only posts whose pname has a company.
            // Salary and job tree are left joins, so their names may be empty.
            string sqlTable = " Hunter_Manage h "
                           + " join Company_Basemeans c on c.pname=h.pname "
                           + " left join HunterSalaryType s on h.jobmoney=s.id "
                           + " left join JobTree j on h.jobclassid=j.id "; ;

            string sqlWhere = "";
            // The keyword matches as a substring in any of five columns: job class, title, company
            // name, job location and job tree name. Single quotes are doubled before the text goes
            // into the LIKE patterns, while % and _ in the keyword still act as LIKE wildcards.
            if (!string.IsNullOrEmpty(Key.Key)) { string SafeKey = Key.Key.Replace("'", "''"); sqlWhere += " and (h.jobclass like '%" + SafeKey + "%' or h.jobtitle like '%" + SafeKey + "%' or c.qyname like '%" + SafeKey + "%' or h.jobfrom like '%" + SafeKey + "%'or j.name like '%" + SafeKey + "%' )"; }
            // HunterSalaryTypeID is compared to h.jobmoney as a number.
            if (Key.HunterSalaryTypeID.HasValue) { sqlWhere += " and h.jobmoney=" + Key.HunterSalaryTypeID.Value; }
            // A JobTreeID matches posts filed under that node itself or under any node whose pid
            // is that id, i.e. its direct children.
            if (Key.JobTreeID.HasValue) { sqlWhere += " and (h.jobclassid=" + Key.JobTreeID.Value + " or j.pid=" + Key.JobTreeID.Value + ")"; }
            // true selects posts whose ispast holds the first literal and false those with the
            // second, the same mapping UpdateIsPastStatus writes.
            if (Key.IsPast.HasValue) { sqlWhere += " and h.ispast='" + (Key.IsPast.Value == true ? "猎头中.." : "申请猎头") + "'"; }

            // ComnpanyPName limits the list to the posts of one pname; it goes through FormatStr
            // and is quoted.
            if (!string.IsNullOrEmpty(Key.ComnpanyPName)) { sqlWhere += " and h.pname = '" + CommonFunction.Str.StrEncode.FormatStr(Key.ComnpanyPName) + "'  "; }

            // Substring(4) strips ' and' from the front but keeps the space after it, so ' and
            // h.jobmoney=3' becomes ' h.jobmoney=3'.
            if (sqlWhere != "") { sqlWhere = sqlWhere.Substring(4); }
            // Newest posts come first, and h.id is handed to the pager as the key column.
            string sqlOrder = " h.id desc";
            return BrivaNor.DAL.Basic.DB.MyExecutePage(
                sqlAllFields,
                sqlTable,
                sqlWhere,
                "h.id",
                sqlOrder,
                Page,
                PageSize,
                out RecordCount,
                out PageCount);
        }
        #endregion

        #region 单条数据操作

        /// <summary>
        /// 猎头状态修改
        /// </summary>
        public static bool UpdateIsPastStatus(int PostID, bool IsPast)
        {

            // Translates the flag into the stored literal and returns the DAL result.
            return DAL.Hunter.Posts.UpdateIsPastStatus(PostID, IsPast == true ? "猎头中.." : "申请猎头");
        }

        /// <summary>
        /// 删除--检查权限
        /// </summary>
        public static bool Delete(int PostID, string Pname)
        {

            // Pname goes through FormatStr and is passed with PostID to the DAL delete, whose
            // result is returned.
            Pname = CommonFunction.Str.StrEncode.FormatStr(Pname);
            return DAL.Hunter.Posts.Delete(PostID, Pname);
        }

        /// <summary>
        /// 获得猎头职位-检查权限
        /// </summary>
        public static DataRow GetPost(int PostID, string Pname)
        {

            // Returns the first row of the DAL result for PostID and Pname, or null when it has
            // none.
            DataTable dt = DAL.Hunter.Posts.GetPost(PostID, Pname);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }
        #endregion

        #region 根据猎头ID获得信息
        /// <summary>
        /// 获得基本信息
        /// </summary>
        /// <param name="PostID">猎头职位ID</param>
        public static DataTable GetPostDataTable(int PostID)
        {
            // Unlike GetPost, this takes no Pname and returns the DAL table itself, which may be
            // empty.
            return DAL.Hunter.Posts.GetPost(PostID);
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        public static bool Add(string Pname, int sJobClassID, string sJobClass, string sJobFrom, string sJobTitle, string sJobYear, int sJobMoney, int sJobMan, string sJobxl, string sjobxz, string Requirements, string Contacts)
        {


            // Every string argument goes through FormatStr. The ints sJobClassID, sJobMoney and
            // sJobMan are passed unchanged, and the DAL's result is returned.
            Pname = CommonFunction.Str.StrEncode.FormatStr(Pname);
            sJobClass = CommonFunction.Str.StrEncode.FormatStr(sJobClass);//职位名称
            sJobFrom = CommonFunction.Str.StrEncode.FormatStr(sJobFrom);//工作地点
            sJobTitle = CommonFunction.Str.StrEncode.FormatStr(sJobTitle);//标题
            sJobYear = CommonFunction.Str.StrEncode.FormatStr(sJobYear);//工作年限
            sJobxl = CommonFunction.Str.StrEncode.FormatStr(sJobxl);//最低学历
            sjobxz = CommonFunction.Str.StrEncode.FormatStr(sjobxz);//工作性质
            Requirements = CommonFunction.Str.StrEncode.FormatStr(Requirements);//任职要求
            Contacts = CommonFunction.Str.StrEncode.FormatStr(Contacts);//联系方式
            return DAL.Hunter.Posts.Add(Pname, sJobClassID, sJobClass, sJobFrom, sJobTitle, sJobYear, sJobMoney, sJobMan, sJobxl, sjobxz, Requirements, Contacts);

        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改
        /// </summary>
        public static bool Update(int PostID, string Pname, int sJobClassID, string sJobClass, string sJobFrom, string sJobTitle, string sJobYear, int sJobMoney, int sJobMan, string sJobxl, string sjobxz, string Requirements, string Contacts)
        {

            // Formatting is the same as in Add. PostID selects the post to change and is passed
            // unchanged with the other ints.
            Pname = CommonFunction.Str.StrEncode.FormatStr(Pname);
            sJobClass = CommonFunction.Str.StrEncode.FormatStr(sJobClass);//职位名称
            sJobFrom = CommonFunction.Str.StrEncode.FormatStr(sJobFrom);//工作地点
            sJobTitle = CommonFunction.Str.StrEncode.FormatStr(sJobTitle);//标题
            sJobYear = CommonFunction.Str.StrEncode.FormatStr(sJobYear);//工作年限
            sJobxl = CommonFunction.Str.StrEncode.FormatStr(sJobxl);//最低学历
            sjobxz = CommonFunction.Str.StrEncode.FormatStr(sjobxz);//工作性质
            Requirements = CommonFunction.Str.StrEncode.FormatStr(Requirements);//任职要求
            Contacts = CommonFunction.Str.StrEncode.FormatStr(Contacts);//联系方式
            return DAL.Hunter.Posts.Update(PostID, Pname, sJobClassID, sJobClass, sJobFrom, sJobTitle, sJobYear, sJobMoney, sJobMan, sJobxl, sjobxz, Requirements, Contacts);

        }
        #endregion
    }
}
