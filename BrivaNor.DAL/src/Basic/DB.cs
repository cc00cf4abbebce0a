/*
 * Paging and plain table reads for the DAL and BLL lists. MyExecutePage counts the matching rows,
 * numbers them with ROW_NUMBER() in the requested order, and reads the rows whose key falls on the
 * requested page, so field lists with columns of the same name from joined tables still work.
 * The where text may be empty or start with "and", as the list builders hand it over.
 */
using System;
using System.Data;

namespace BrivaNor.DAL.Basic
{
    /// <summary>
    /// 分页及查询
    /// </summary>
    public class DB
    {
        /// <summary>
        /// 执行查询，返回DataTable
        /// </summary>
        public DataTable GetDataTable(string sql)
        {
            return DbHelper.ExecuteTable(sql);
        }

        /// <summary>
        /// 分页查询，按主键倒序
        /// </summary>
        public static DataTable MyExecutePage(string fields, string tables, string where, string key,
            int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            return MyExecutePage(fields, tables, where, key, key + " desc", Page, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// 分页查询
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
            if (condition.StartsWith("and ", StringComparison.OrdinalIgnoreCase))
                condition = condition.Substring(4).Trim();
            string sqlWhere = condition == "" ? "" : " where " + condition;
            string order = string.IsNullOrEmpty((orderBy ?? "").Trim()) ? key + " desc" : orderBy;
            if (Page < 1)
                Page = 1;
            if (PageSize < 1)
                PageSize = 1;

            RecordCount = Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text,
                "select count(*) from " + tables + sqlWhere));
            PageCount = (RecordCount + PageSize - 1) / PageSize;

            int first = (Page - 1) * PageSize + 1;
            int last = Page * PageSize;
            string pageKeys = "select PageKey from (select ROW_NUMBER() over (order by " + order + ") as RowNumber, "
                + key + " as PageKey from " + tables + sqlWhere + ") as PageRows where RowNumber between "
                + first + " and " + last;
            string sql = "select " + fields + " from " + tables + " where "
                + (condition == "" ? "" : "(" + condition + ") and ")
                + key + " in (" + pageKeys + ") order by " + order;
            return DbHelper.ExecuteTable(sql);
        }
    }
}
