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
    }
}
