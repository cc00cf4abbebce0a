/*
 * Writes guest-book messages tied to a post and stores replies to them, in both cases through
 * parameterized SQL passed to DbHelper.ExecuteNonQuery. Add creates a row with the server's
 * current time and an empty reply, and UpdateReply later fills that reply by row id.
 */
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.GuestBook
{
    /// <summary>
    /// 留言板
    /// </summary>
    public class GuestBook
    {
        /// <summary>
        /// 增加一个留言
        /// </summary>
        /// <param name="PostID"></param>
        /// <param name="PersonPName"></param>
        /// <param name="CompanyPName"></param>
        /// <param name="NeiRong"></param>
        public static void Add(int PostID, string PersonPName, string CompanyPName, string NeiRong)
        {
            SqlParameter[] paras = new SqlParameter[] { 
                new SqlParameter("@PostID", PostID),
                new SqlParameter("@PersonPName", PersonPName),
                new SqlParameter("@CompanyPName", CompanyPName),
                new SqlParameter("@NeiRong", NeiRong)
            };
            // huifu starts as an empty string rather than NULL, so a new message holds '' in its
            // reply column until UpdateReply sets it.
            string sql = @"insert into GuestBook (PostID,username,qyname,neirong,addtime,huifu) values(@PostID,@PersonPName,@CompanyPName,@NeiRong,getdate(),'')";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, paras);
        }

        /// <summary>
        /// 回复一条留言
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="ReplyContent"></param>
        public static void UpdateReply(int ID, string ReplyContent)
        {
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@ID",ID), new SqlParameter("@ReplyContent", ReplyContent) };
            // An id with no matching row updates nothing; SQL does not treat that as an error.
            string sql = @"update GuestBook set huifu=@ReplyContent where id=@id";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, paras);
        }
    }
}
