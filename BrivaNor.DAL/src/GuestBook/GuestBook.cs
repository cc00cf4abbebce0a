/*
 * Stores messages left on job postings in the GuestBook table, along with the replies to them. Add
 * inserts a message with the server time and a blank reply. UpdateReply later sets the reply on
 * the row with the given id. Neither method returns anything.
 */
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.GuestBook
{
    public class GuestBook
    {
        /// <summary>
        /// 添加留言
        /// </summary>
        public static void Add(int PostID, string PersonPName, string CompanyPName, string NeiRong)
        {
            SqlParameter[] parms = new SqlParameter[4]
            {
                new SqlParameter("@PostID",PostID),
                new SqlParameter("@PersonPName",PersonPName),
                new SqlParameter("@CompanyPName",CompanyPName),
                new SqlParameter("@NeiRong",NeiRong),
            };

            // Parameter names differ from the column names: PersonPName goes to username,
            // CompanyPName goes to qyname and NeiRong goes to neirong.
            string sql = "insert into GuestBook (PostID,username,qyname,neirong,addtime,huifu) values(@PostID,@PersonPName,@CompanyPName,@NeiRong,getdate(),'')";

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 回复留言
        /// </summary>
        public static void UpdateReply(int ID, string ReplyContent)
        {
            SqlParameter[] parms = new SqlParameter[2]
            {
                new SqlParameter("@ID",ID),
                new SqlParameter("@ReplyContent",ReplyContent)
            };

            // Replaces any earlier reply rather than appending to it.
            string sql = "update GuestBook set huifu=@ReplyContent where id=@id";

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
    }
}
