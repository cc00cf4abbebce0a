/*
 * Reads article categories from Article_Class, filtered by the caller's where text and ordered by
 * id. Also builds the paging links for a category's article list.
 */
using System.Data;
using Maticsoft.DBUtility;

namespace BrivaNor.Code
{
    /// <summary>
    /// 文章栏目（Article_Class表）
    /// </summary>
    public class Article_Class
    {
        public DataSet GetList(string strWhere)
        {
            string sql = "select * from Article_Class";
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return DbHelperSQL.Query(sql + " order by id");
        }

        /// <summary>
        /// 栏目pid下文章列表的分页链接（链接带上pid）
        /// </summary>
        public static string Pagination_ArticleChild(int Page, int PageCount, int RecordCount, int pid)
        {
            // Hands "pid" and the category id to Paginator so that the page links stay on this
            // category.
            return ClassLibrary1.Paginator.Pagination(Page, PageCount, RecordCount, "pid", pid.ToString());
        }
    }
}
