/*
 * Queries the JobTree category table. It can return a filtered list in sort order, the top-level
 * categories flagged for the home page, or a random set flagged for search.
 */
using System.Data;
using Maticsoft.DBUtility;

namespace BrivaNor.Code
{
    /// <summary>
    /// 职位类别（JobTree表，pid=0为大类）
    /// </summary>
    public class JobTree
    {
        /// <summary>
        /// 按条件取职位类别
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string sql = "select * from JobTree";
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            // Higher orderID comes first, and ties fall back to ascending id. A blank strWhere
            // lists every row.
            return DbHelperSQL.Query(sql + " order by orderID desc, id");
        }

        /// <summary>
        /// 首页显示的前top个大类
        /// </summary>
        public DataSet GetListTop(int top)
        {
            // pid=0 limits the result to top-level rows, and top goes into the SQL text as a
            // number.
            return DbHelperSQL.Query("select top " + top + " * from JobTree where pid=0 and indexShow=1 order by orderID desc, id desc");
        }

        /// <summary>
        /// 随机取top个热门搜索的职位类别
        /// </summary>
        public static DataSet RandomGetList(int top)
        {
            // newid() gives each row a new random key, so the order differs on every call.
            return DbHelperSQL.Query("select top " + top + " id,name from JobTree where indexSearch=1 order by newid()");
        }
    }
}
