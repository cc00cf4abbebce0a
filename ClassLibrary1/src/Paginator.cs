/*
 * Pages SQL Server query results and renders pager HTML. MyExecutePage counts matching rows and
 * clamps the page number. It then selects the page's key values with ROW_NUMBER() and fetches the
 * full rows whose key is in that list. Its RecordCount and PageCount outputs are what the
 * Pagination methods take. Those methods differ only in CSS class and in the delegate that turns a
 * page number into a link, and Build renders the pager from them. Callers pass SQL fragments,
 * which are pasted into the statements as text.
 */
using System;
using System.Data;
using System.Text;
using System.Web;

namespace ClassLibrary1
{
    /// <summary>
    /// 分页：取某页数据，生成分页链接（链接为 ?Page=页码）
    /// </summary>
    public class Paginator
    {
        /// <summary>
        /// 分页查询（无条件）
        /// </summary>
        public static DataTable MyExecutePage(string fields, string tables, string key, string orderBy,
            int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            // An empty where adds no filter.
            return MyExecutePage(fields, tables, "", key, orderBy, Page, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// 分页查询：先count(*)，再按orderBy用ROW_NUMBER()编号，取本页key对应的行
        /// </summary>
        /// <param name="fields">查询的列</param>
        /// <param name="tables">表（可含join）</param>
        /// <param name="where">条件，不含where</param>
        /// <param name="key">唯一键，如 a.id</param>
        /// <param name="orderBy">排序，不含order by</param>
        /// <param name="Page">页码，从1开始</param>
        /// <param name="PageSize">每页条数</param>
        /// <param name="RecordCount">总条数</param>
        /// <param name="PageCount">总页数</param>
        public static DataTable MyExecutePage(string fields, string tables, string where, string key, string orderBy,
            int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            string condition = (where ?? "").Trim();
            string sqlWhere = condition == "" ? "" : " where " + condition;
            // With no orderBy, rows are ordered by key descending, newest first when keys grow.
            string order = (orderBy ?? "").Trim() == "" ? key + " desc" : orderBy;
            // Keeps PageSize positive so the division below cannot be by zero.
            if (PageSize < 1)
                PageSize = 1;

            // The count must run first because the clamped Page depends on it.
            RecordCount = Convert.ToInt32(C1_DBHelp.ExecuteTable(CommandType.Text, "select count(*) from " + tables + sqlWhere).Rows[0][0]);
            // Ceiling division: 25 records with PageSize 10 gives (25+9)/10 = 3 pages.
            PageCount = (RecordCount + PageSize - 1) / PageSize;
            // The lower clamp runs after this one on purpose: with no records PageCount is 0, Page
            // drops to 0, then becomes 1, and the query returns no rows.
            if (Page > PageCount)
                Page = PageCount;
            if (Page < 1)
                Page = 1;

            // Page 3 with PageSize 10 numbers rows 21 to 30.
            string pageKeys = "select PageKey from (select ROW_NUMBER() over (order by " + order + ") as RowNumber, "
                + key + " as PageKey from " + tables + sqlWhere + ") as PageRows where RowNumber between "
                + ((Page - 1) * PageSize + 1) + " and " + (Page * PageSize);
            // The IN list carries no order, so the condition and order are applied again here. The
            // condition is parenthesised so an OR inside it cannot escape the AND. key must be
            // unique, or rows sharing a page key would also be returned.
            string sql = "select " + fields + " from " + tables + " where "
                + (condition == "" ? "" : "(" + condition + ") and ")
                + key + " in (" + pageKeys + ") order by " + order;
            return C1_DBHelp.ExecuteTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 分页查询（Ajax分页用）
        /// </summary>
        public static DataTable MyExecutePageJQuery(string fields, string tables, string where, string key, string orderBy,
            int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // The incoming ref values are ignored and overwritten as out values.
            return MyExecutePage(fields, tables, where, key, orderBy, Page, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// 分页链接
        /// </summary>
        public static string Pagination(int Page, int PageCount, int RecordCount)
        {
            return Pagination(Page, PageCount, RecordCount, null, null);
        }

        /// <summary>
        /// 分页链接，链接带上参数 name=value
        /// </summary>
        public static string Pagination(int Page, int PageCount, int RecordCount, string name, string value)
        {
            // Both parts are URL-encoded and the pair is added to every page link.
            string param = string.IsNullOrEmpty(name) ? "" : "&" + HttpUtility.UrlEncode(name) + "=" + HttpUtility.UrlEncode(value ?? "");
            return Build(Page, PageCount, RecordCount, "pagination", delegate (int n) { return "?Page=" + n + param; });
        }

        /// <summary>
        /// 分页链接（文章、列表页样式）
        /// </summary>
        public static string wzPagination(int Page, int PageCount, int RecordCount)
        {
            return Build(Page, PageCount, RecordCount, "wzpagination", delegate (int n) { return "?Page=" + n; });
        }

        /// <summary>
        /// 分页链接（猎头页面样式）
        /// </summary>
        public static string Hunter_Pagination(int Page, int PageCount, int RecordCount)
        {
            return Build(Page, PageCount, RecordCount, "hunterpagination", delegate (int n) { return "?Page=" + n; });
        }

        /// <summary>
        /// 分页链接（猎头页面Ajax分页，点击调用页面的 goPage(页码)）
        /// </summary>
        public static string Hunter_PaginationJQuery(int Page, int PageCount, int RecordCount)
        {
            return Build(Page, PageCount, RecordCount, "hunterpagination", delegate (int n) { return "javascript:goPage(" + n + ");"; });
        }

        // 首页 上一页 页码 下一页 尾页 共N条 页次
        private static string Build(int Page, int PageCount, int RecordCount, string css, Func<int, string> url)
        {
            // Zero pages still render as page 1 of 1.
            if (PageCount < 1)
                PageCount = 1;
            if (Page > PageCount)
                Page = PageCount;
            if (Page < 1)
                Page = 1;
            StringBuilder sb = new StringBuilder("<div class='" + css + "'>");
            sb.Append(Link(url(1), "首页", Page > 1));
            // On page 1 this builds a link to page 0, but Link drops the href when disabled.
            sb.Append(Link(url(Page - 1), "上一页", Page > 1));
            // Shows up to ten numbers starting four before the current page. Page 7 of 20 shows 3
            // to 12 and page 2 shows 1 to 10. Page 18 of 20 shows only 14 to 20, because the
            // window is cut at the end instead of shifted.
            int first = Math.Max(1, Page - 4);
            int last = Math.Min(PageCount, first + 9);
            for (int i = first; i <= last; i++)
            {
                sb.Append(i == Page ? "<span class='current'>" + i + "</span>" : Link(url(i), i.ToString(), true));
            }
            // Next and last are disabled on the final page, where url(Page + 1) points past the
            // end.
            sb.Append(Link(url(Page + 1), "下一页", Page < PageCount));
            sb.Append(Link(url(PageCount), "尾页", Page < PageCount));
            sb.Append("<span>共" + RecordCount + "条 页次:" + Page + "/" + PageCount + "</span></div>");
            return sb.ToString();
        }

        private static string Link(string href, string text, bool enabled)
        {
            // Disabled items become spans with no href, so they cannot be clicked.
            return enabled ? "<a href=\"" + href + "\">" + text + "</a>" : "<span class='disabled'>" + text + "</span>";
        }
    }
}
