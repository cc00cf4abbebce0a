/*
 * Business logic for the GuestBook table. Add and UpdateReply pass each text argument through
 * StrEncode.FormatStr and then hand it to the data layer. Get and List4Show build SQL text that
 * joins GuestBook to Company_Basemeans, Person_Basemeans and Invite_Info, and map the rows into
 * ListItem objects. AutoFillSearchKey fills a SearchKey from the current request's query string,
 * and the public List4Show turns that key into a WHERE clause through its private overload. The
 * class holds no state, and all of its members are static.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.GuestBook.Model;
using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.BLL.GuestBook
{
    public class GuestBook
    {

        /// <summary>
        /// 添加留言
        /// </summary>
        /// <param name="PersonPName">个人用户名</param>
        /// <param name="CompanyPName">公司用户名</param>
        /// <param name="NeiRong">留言内容</param>
        /// <returns></returns>
        public static bool Add(int PostID, string PersonPName, string CompanyPName, string NeiRong)
        {
            // The arguments are reassigned in place, so the DAL call below receives only the
            // FormatStr results; PostID is passed on unchanged.
            PersonPName = StrEncode.FormatStr(PersonPName);
            NeiRong = StrEncode.FormatStr(NeiRong);
            CompanyPName = StrEncode.FormatStr(CompanyPName);
            DAL.GuestBook.GuestBook.Add(PostID, PersonPName, CompanyPName, NeiRong);
            // True is returned whenever the DAL call returns without throwing; an exception from
            // that call reaches the caller instead.
            return true;
        }

        /// <summary>
        /// 更新留言回复
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ReplyContent"></param>
        public static bool UpdateReply(int id, string ReplyContent)
        {
            // As in Add, ReplyContent is run through FormatStr before the data layer stores it
            // against id, and true follows once that call returns.
            ReplyContent = StrEncode.FormatStr(ReplyContent);
            DAL.GuestBook.GuestBook.UpdateReply(id, ReplyContent);
            return true;
        }

        /// <summary>
        /// 自动填充留言搜索帮助类
        /// </summary>
        /// <returns></returns>
        public static SearchKey AutoFillSearchKey()
        {
            SearchKey rtn = new SearchKey();
            // Needs an active HTTP request: HttpContext.Current is null outside one, and the reads
            // below would then throw a NullReferenceException.
            HttpContext context = HttpContext.Current;
            // The query parameter names are ID, PID, pname and cpname. List4Show skips any
            // SearchKey property that is null or empty, so only parameters that yield a value
            // narrow the listing.
            rtn.ID = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("ID", context.Request, context.Server);
            rtn.PID = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("PID", context.Request, context.Server);
            rtn.PersonPName = CommonFunction.WebPage.UrlParam.GetCanNullParam_String("pname", context.Request, context.Server);
            rtn.CompanyPName = CommonFunction.WebPage.UrlParam.GetCanNullParam_String("cpname", context.Request, context.Server);

            return rtn;
        }

        /// <summary>
        /// Returns a message only when its id equals ID and its qyname equals the formatted
        /// CompanyPName, so one company cannot fetch another's message by id; otherwise it returns
        /// null.
        /// </summary>
        public static ListItem Get(int ID, string CompanyPName)
        {
            CompanyPName = StrEncode.FormatStr(CompanyPName);
            // The inner joins drop messages whose qyname or username has no row in
            // Company_Basemeans or Person_Basemeans. The left join to Invite_Info keeps messages
            // without a post, and isnull then gives them PostID -1 and PostName ''.
            DataTable dt = DbHelper.ExecuteTable(@"select a.id,isnull(a.PostID,-1) as PostID,isnull(job.zpzw,'') as PostName,a.username,isnull(a.neirong,'') as neirong,isnull(a.huifu,'') as huifu,a.qyname,a.addtime,isnull(c.qyname,'') as CompanyName,isnull(p.RealName,'') as PersonTrueName  from GuestBook a  join Company_Basemeans c on c.pname=a.qyname  join Person_Basemeans p on p.pname=a.username  left join Invite_Info job on job.id=a.PostID  where a.id= " + ID.ToString() + " and a.qyname='" + CompanyPName + @"'");
            if (dt.Rows.Count > 0)
            {
                // Only the first row is mapped. DataRow name lookup falls back to case-insensitive
                // matching, so AddTime, HuiFu and QYname find the lower-case columns of the select
                // list. id and addtime have no isnull, so a NULL in either makes Convert throw.
                return new ListItem
                {
                    CompanyName = dt.Rows[0]["CompanyName"].ToString(),
                    AddTime = Convert.ToDateTime(dt.Rows[0]["AddTime"]),
                    HuiFu = dt.Rows[0]["HuiFu"].ToString(),
                    ID = Convert.ToInt32(dt.Rows[0]["ID"]),
                    PostID = Convert.ToInt32(dt.Rows[0]["PostID"]),
                    PostName = dt.Rows[0]["PostName"].ToString(),
                    NeiRong = dt.Rows[0]["NeiRong"].ToString(),
                    PersonTrueName = dt.Rows[0]["PersonTrueName"].ToString(),
                    CompanyPName = dt.Rows[0]["QYname"].ToString(),
                    PersonPName = dt.Rows[0]["UserName"].ToString()



                };
            }
            return null;
        }

        /// <summary>
        /// 返回留言列表
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        public static List<ListItem> List4Show(SearchKey Key, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            // Uses the same column list as Get, so the mapping loop reads identical names; a
            // column added here reaches ListItem only if the loop also reads it.
            string sqlAllFields =
                @" a.id,isnull(a.PostID,-1) as PostID,isnull(job.zpzw,'') as PostName,a.username,isnull(a.neirong,'') as neirong,isnull(a.huifu,'') as huifu,a.qyname,a.addtime,isnull(c.qyname,'') as CompanyName,isnull(p.RealName,'') as PersonTrueName";

            // RecordCount and PageCount are set by the private overload, which receives them as
            // out values from MyExecutePage.
            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, out RecordCount, out PageCount);
            List<ListItem> rtn = new List<ListItem>();
            foreach (DataRow dr in dt.Rows)
            {
                rtn.Add(new ListItem
                {
                    CompanyName = dr["CompanyName"].ToString(),
                    AddTime = Convert.ToDateTime(dr["AddTime"]),
                    HuiFu = dr["HuiFu"].ToString(),
                    ID = Convert.ToInt32(dr["ID"]),
                    PostID = Convert.ToInt32(dr["PostID"]),
                    PostName = dr["PostName"].ToString(),
                    NeiRong = dr["NeiRong"].ToString(),
                    PersonTrueName = dr["PersonTrueName"].ToString(),
                    CompanyPName = dr["QYname"].ToString(),
                    PersonPName = dr["UserName"].ToString()
                });
            }
            // An empty result gives an empty list, never null.
            return rtn;
        }




        /// <summary>
        /// 联合查询方法
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <param name="sqlAllFields"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        private static System.Data.DataTable List4Show(SearchKey Key, int Page, int PageSize, string sqlAllFields, out int RecordCount, out int PageCount)
        {
            HttpContext context = HttpContext.Current;
            // These are the same joins as in Get, so a message with no company or person row is
            // missing from listings too.
            string sqlTables =
                @" GuestBook a join Company_Basemeans c on c.pname=a.qyname join Person_Basemeans p on p.pname=a.username 
                 left join Invite_Info job on job.id=a.PostID ";
            string sqlWhere = "";
            string sqlOrderby = "a.id desc";
            if (Key.ID.HasValue)
            {
                // Each condition begins with " and ", so conditions can be chained in any
                // combination without tracking which one comes first.
                sqlWhere += " and a.id=" + Key.ID.Value.ToString() + " ";
            }
            if (Key.PID.HasValue)
            {
                sqlWhere += " and a.PID=" + Key.PID.Value.ToString() + " ";
            }
            if (!string.IsNullOrEmpty(Key.PersonPName))
            {
                sqlWhere += " and a.username='" + StrEncode.FormatStr(Key.PersonPName) + "' ";
            }
            if (!string.IsNullOrEmpty(Key.CompanyPName))
            {
                sqlWhere += " and a.qyname='" + StrEncode.FormatStr(Key.CompanyPName) + "' ";
            }
            // Substring(4) strips the leading " and" of the first condition: " and a.id=5 "
            // becomes " a.id=5 ". With no filters, sqlWhere stays empty and is passed on empty.
            if (!(sqlWhere == ""))
            {
                sqlWhere = sqlWhere.Substring(4);
            }
            // a.id is given as the key column together with the a.id desc order, so higher ids
            // come first.
            return DAL.Basic.DB.MyExecutePage(sqlAllFields, sqlTables, sqlWhere, "a.id", sqlOrderby, Page, PageSize, out RecordCount, out PageCount);
        }





    }
}
