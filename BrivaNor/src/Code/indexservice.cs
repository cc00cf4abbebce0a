/*
 * Reads and edits the homepage service links in indexservice. GetList returns rows ordered by id,
 * and Update saves the title and url of the row with the current id.
 */
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace BrivaNor.Code
{
    /// <summary>
    /// 首页上部服务链接（indexservice表）
    /// </summary>
    public class indexservice
    {
        public int id { get; set; }
        public string title { get; set; }
        public string url { get; set; }

        public DataSet GetList(string strWhere)
        {
            string sql = "select * from indexservice";
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            // order by is appended after the optional where, so filtered results are still sorted
            // by id.
            return DbHelperSQL.Query(sql + " order by id");
        }

        /// <summary>
        /// 保存编号为id的链接的标题和地址
        /// </summary>
        public bool Update()
        {
            // A null title or url is stored as "" rather than NULL.
            return DbHelperSQL.ExecuteSql("update indexservice set title=@title,url=@url where id=@id",
                new SqlParameter("@title", title ?? ""), new SqlParameter("@url", url ?? ""), new SqlParameter("@id", id)) > 0;
        }
    }
}
