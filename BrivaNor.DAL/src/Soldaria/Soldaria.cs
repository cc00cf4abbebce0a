/*
 * Writes and removes visit records in the Soldaria table. Each record pairs a personal account name
 * with a company account name and is stamped with the database server's current time.
 */
using System.Linq;

using BrivaNor.DAL.Basic;
using System.Data.Common;

namespace BrivaNor.DAL.Soldaria
{
    public class Soldaria
    {
        /// <summary>
        /// 插入页面加载时间
        /// </summary>
        /// <param name="PersonPName">个人帐号</param>
        /// <param name="CompanyPName">企业帐号</param>
        public static void Add(string PersonPName,string CompanyPName)
        {           
            DbParameter[] param = 
                {
                 new System.Data.SqlClient.SqlParameter("@PersonPName",PersonPName),
                 new System.Data.SqlClient.SqlParameter("@CompanyPName",CompanyPName)
                };
            // AddTime is set by getdate() in the database, so it follows the server clock, not the
            // web host's.
            string sql = "insert into Soldaria (LoginName_gr,LoginName_qy,AddTime) values(@PersonPName,@CompanyPName,getdate())";
            DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, param);
        }

        /// <summary>
        /// Removes the record whose id matches and reports nothing when none does.
        /// </summary>
        public static void Delete(int ID)
        {
            DbParameter[] param = 
                {
                 new System.Data.SqlClient.SqlParameter("@ID",ID)                 
                };
            string sql = "delete from Soldaria where id=@id ";
            DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, param);
        }
    }
}
