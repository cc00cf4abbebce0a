/*
 * Adds to the systemMsg data access class a call that marks every message of one hunter company as
 * viewed.
 */
using System.Data;
using System.Data.SqlClient;

namespace BrivaNor.Code
{
    /// <summary>
    /// 猎头公司的站内信（systemMsg表，look=1为已查看）
    /// </summary>
    public class systemMsg : BrivaNor.DAL.systemMsg
    {
        public int Hunter_gs_id { get; set; }

        /// <summary>
        /// 把猎头公司Hunter_gs_id的站内信都设为已查看
        /// </summary>
        public void Update_hunterID_look()
        {
            // Set Hunter_gs_id first. Left at 0, the update targets rows whose hunter_gs_id is 0.
            DbHelper.ExecuteNonQuery(CommandType.Text, "update systemMsg set look=1 where hunter_gs_id=@id", new SqlParameter("@id", Hunter_gs_id));
        }
    }
}
