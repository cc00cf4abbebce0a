/*
 * Lists Article_Content rows ordered by id. A blank strWhere gives every row; any other text goes
 * after where unchanged.
 */
using System.Data;
using Maticsoft.DBUtility;

namespace BrivaNor.Code
{
    /// <summary>
    /// 文章（Article_Content表）
    /// </summary>
    public class Article_Content
    {
        public DataSet GetList(string strWhere)
        {
            string sql = "select * from Article_Content";
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return DbHelperSQL.Query(sql + " order by id");
        }
    }
}
