/*
 * Business layer for guest book entries. Add and UpdateReply pass user text through FormatStr and
 * hand it to the DAL, while the query side builds its SQL text here. AutoFillSearchKey turns URL
 * parameters of the current request into a SearchKey. The public List4Show passes that key, with a
 * column list, to the private List4Show, which builds the joined table and WHERE text and lets
 * DB.MyExecutePage do the paging. Get and List4Show select the same aliased columns and map each
 * row into a ListItem the same way, so a column change must be made in both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using BrivaNor.DAL.GuestBook;
using BrivaNor.DAL.Basic;
using System.Data;
using BrivaNor.Model.GuestBook.Model;
using System.Web;

namespace BrivaNor.BLL.GuestBook
{
    public class GuestBook
    {
        #region 单条数据操作
        /// <summary>
        /// 添加-未审核状态
        /// </summary>
        public static bool Add(int PostID, string PersonPName, string CompanyPName, string NeiRong)
        {
            // Each of the three strings goes through FormatStr before the DAL insert, and PostID
            // is passed as is. True is returned whenever the DAL call returns without throwing,
            // since its result is not read.
            PersonPName = CommonFunction.Str.StrEncode.FormatStr(PersonPName);
            NeiRong = CommonFunction.Str.StrEncode.FormatStr(NeiRong);
            CompanyPName = CommonFunction.Str.StrEncode.FormatStr(CompanyPName);
            DAL.GuestBook.GuestBook.Add(PostID, PersonPName, CompanyPName, NeiRong);
            return true;
        }

        /// <summary>
        /// 修改回复
        /// </summary>
        public static bool UpdateReply(int id, string ReplyContent)
        {
            // Only the reply text goes through FormatStr, and id is passed unchanged to pick the
            // entry. True is returned unless the DAL call throws.
            ReplyContent = CommonFunction.Str.StrEncode.FormatStr(ReplyContent);
            DAL.GuestBook.GuestBook.UpdateReply(id, ReplyContent);
            return true;
        }
        #endregion

        #region 页面查询条件
        /// <summary>
        /// 自动填充查询条件
        /// </summary>
        public static SearchKey AutoFillSearchKey()
        {
            SearchKey Key = new SearchKey();
            // HttpContext.Current is read directly, so this works only while a web request is
            // being handled; outside one, Context is null and the first Request access throws.
            HttpContext Context = System.Web.HttpContext.Current;

            //基本的
            Key.ID = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("ID", Context.Request, Context.Server);
            // ID and PID come from the URL parameters 'ID' and 'PID', the names from 'pname' and
            // 'cpname'. List4Show adds a filter only for fields that are non-null, and for strings
            // also non-empty.
            Key.PID = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("PID", Context.Request, Context.Server);
            Key.PersonPName = CommonFunction.WebPage.UrlParam.GetCanNullParam_String("pname", Context.Request, Context.Server);
            Key.CompanyPName = CommonFunction.WebPage.UrlParam.GetCanNullParam_String("cpname", Context.Request, Context.Server);

            return Key;
        }


        #endregion

        #region 查询
        /// <summary>
        /// 查询
        /// </summary>
        public static ListItem Get(int ID, string CompanyPName)
        {

            // Both the entry id and the company name must match, so only an entry whose qyname
            // equals CompanyPName is returned. ID is an int and is concatenated directly.
            CompanyPName = CommonFunction.Str.StrEncode.FormatStr(CompanyPName);
            // The inner joins to Company_Basemeans and Person_Basemeans drop entries whose qyname
            // or username has no matching row. The left join to Invite_Info keeps entries without
            // a post, and isnull then gives PostID -1 and PostName ''.
            string Sql =
                "select a.id,isnull(a.PostID,-1) as PostID,isnull(job.zpzw,'') as PostName,a.username,isnull(a.neirong,'') as neirong,isnull(a.huifu,'') as huifu,a.qyname,a.addtime,isnull(c.qyname,'') as CompanyName,isnull(p.RealName,'') as PersonTrueName  "
              + "from GuestBook a "
              + " join Company_Basemeans c on c.pname=a.qyname "
              + " join Person_Basemeans p on p.pname=a.username "
              + " left join Invite_Info job on job.id=a.PostID "
              + " where a.id= " + ID + " and a.qyname='" + CompanyPName + "'";


            DataTable dt = DbHelper.ExecuteTable(Sql);
            // Returns null when nothing matches; otherwise only the first row is used.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                // DataRow lookups by name fall back to ignoring case, so 'AddTime' finds addtime
                // and 'QYname' finds qyname. id and addtime are read without isnull, so a NULL in
                // either makes Convert throw.
                return new ListItem()
                {
                    CompanyName = row["CompanyName"].ToString(),
                    AddTime = Convert.ToDateTime(row["AddTime"]),
                    HuiFu = row["HuiFu"].ToString(),
                    ID = Convert.ToInt32(row["ID"]),
                    PostID = Convert.ToInt32(row["PostID"]),
                    PostName = row["PostName"].ToString(),
                    NeiRong = row["NeiRong"].ToString(),
                    PersonTrueName = row["PersonTrueName"].ToString(),
                    CompanyPName = row["QYname"].ToString(),
                    PersonPName = row["UserName"].ToString(),
                };
            }
            return null;

        }
        #endregion

        #region 查询---带分页方法
        /// <summary>
        /// 查询
        /// </summary>
        public static List<ListItem> List4Show(SearchKey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // This column list matches the one in Get, so both methods map rows identically; keep
            // the two in step.
            string sqlAllFields = " a.id,isnull(a.PostID,-1) as PostID,isnull(job.zpzw,'') as PostName,a.username,isnull(a.neirong,'') as neirong,isnull(a.huifu,'') as huifu,a.qyname,a.addtime,isnull(c.qyname,'') as CompanyName,isnull(p.RealName,'') as PersonTrueName";
            // The ref counts are passed on to the private overload, which fills them from the out
            // values of DB.MyExecutePage.
            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);
            List<ListItem> list = new List<ListItem>();
            // Each page row becomes one ListItem. The list is created here, so an empty page gives
            // an empty list rather than null.
            foreach (DataRow row in dt.Rows)
            {
                ListItem item = new ListItem()
                {
                    CompanyName = row["CompanyName"].ToString(),
                    AddTime = Convert.ToDateTime(row["AddTime"]),
                    HuiFu = row["HuiFu"].ToString(),
                    ID = Convert.ToInt32(row["ID"]),
                    PostID = Convert.ToInt32(row["PostID"]),
                    PostName = row["PostName"].ToString(),
                    NeiRong = row["NeiRong"].ToString(),
                    PersonTrueName = row["PersonTrueName"].ToString(),
                    CompanyPName = row["QYname"].ToString(),
                    PersonPName = row["UserName"].ToString(),
                };
                list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// 联合查询执行-带分页
        /// </summary>
        private static DataTable List4Show(SearchKey Key, int Page, int PageSize, string sqlAllFields, ref int RecordCount, ref int PageCount)
        {
            HttpContext Context = System.Web.HttpContext.Current;

            // These are the same joins as in Get, so paging counts only entries that have a
            // matching company and person.
            string sqlTable = " GuestBook a "
                           + " join Company_Basemeans c on c.pname=a.qyname "
                           + " join Person_Basemeans p on p.pname=a.username "
                           + " left join Invite_Info job on job.id=a.PostID ";
            string sqlWhere = "";//条件
            string sqlOrder = "a.id desc";

            // Each active filter appends a clause starting with ' and '. Nullable ints are
            // concatenated as numbers, and names go through FormatStr inside quotes. PID filters
            // on the a.PID column.
            if (Key.ID != null) { sqlWhere += " and a.id=" + Key.ID.Value + " "; }
            if (Key.PID != null) { sqlWhere += " and a.PID=" + Key.PID.Value + " "; }
            if (!string.IsNullOrEmpty(Key.PersonPName)) { sqlWhere += " and a.username='" + CommonFunction.Str.StrEncode.FormatStr(Key.PersonPName) + "' "; }
            if (!string.IsNullOrEmpty(Key.CompanyPName)) { sqlWhere += " and a.qyname='" + CommonFunction.Str.StrEncode.FormatStr(Key.CompanyPName) + "' "; }

            // Substring(5) drops the five characters ' and ' from the first clause, so ' and
            // a.id=7  and a.PID=2 ' becomes 'a.id=7  and a.PID=2 '. With no filters, an empty
            // string is passed on.
            if (sqlWhere != "") { sqlWhere = sqlWhere.Substring(5); }
            // a.id is the key column and 'a.id desc' the order, so pages list the highest ids
            // first. RecordCount and PageCount come back as out values.
            return DB.MyExecutePage(
                sqlAllFields,
                sqlTable,
                sqlWhere,
                "a.id",
                sqlOrder,
                Page,
                PageSize,
                out RecordCount,
                out PageCount);
        }
        #endregion

    }

}
