/*
 * Writes job-application records to the Person_YPmanage table through static methods. Each method
 * builds a parameter array and runs one SQL statement through DbHelper.ExecuteNonQuery. Add
 * creates a row. ChangeStatus, UpdatePersonMsg and UpdateCompanyMsg each change one column of the
 * row matched by its id, and Delete removes that row. The methods share no state, need no call
 * order and return nothing, not even a count of affected rows, so an id that matches no row goes
 * unnoticed.
 */
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.PersonYPmanage
{
    /// <summary>
    /// 求职者应聘管理
    /// </summary>
    public class PersonYPmanage
    {
        /// <summary>
        /// 修改状态
        /// </summary>
        public static void ChangeStatus(int ID, Model.PersonYPmanage.Enums.PersonYPmanageStatus Status)
        {
            // The enum is cast to int because the status is stored as a number in the isPast
            // column.
            SqlParameter[] parms = new SqlParameter[2]
            {
                new SqlParameter("@ID", ID),
                new SqlParameter("@Status",(int)Status)
            };

            string sql = "update Person_YPmanage set isPast=@Status where id=@id";

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 添加
        /// </summary>
        public static void Add(int WillJobID, string PersonSessName, int PostID, string CompanySessName, string WhoSend, int IsPast)
        {
            SqlParameter[] parms = new SqlParameter[6]
            {
                new SqlParameter("@WillJobID",WillJobID),
                new SqlParameter("@PersonSessName",PersonSessName),
                new SqlParameter("@PostID",PostID),
                new SqlParameter("@CompanySessName",CompanySessName),
                new SqlParameter("@whosend",WhoSend),
                new SqlParameter("@isPast",IsPast)
            };

            // AddTime comes from the database server's getdate(), not the caller's clock. IsPast
            // is taken as a raw int here, whereas ChangeStatus takes the enum.
            string sql = "insert into Person_YPmanage (WillJobID,PersonSessName,PostID,AddTime,CompanySessName,whosend,isPast) values(@WillJobID,@PersonSessName,@PostID,getdate(),@CompanySessName,@whosend,@isPast)";

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public static void Delete(int ID)
        {
            SqlParameter[] parms = new SqlParameter[1]
            {
                new SqlParameter("@ID",ID)
            };

            // Removes the whole row, including both notes, and touches no other table.
            string sql = "delete from Person_YPmanage where id=@id ";

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 更新求职者应聘备注
        /// </summary>
        public static void UpdatePersonMsg(int ID, string PersonMsg)
        {
            SqlParameter[] parms = new SqlParameter[2]
            {
                new SqlParameter("@ID",ID),
                new SqlParameter("@PersonMsg",PersonMsg)
            };

            // Only PersonMsg changes, so the employer's note in CompanyMsg is kept.
            string sql = "update Person_YPmanage set PersonMsg=@PersonMsg where id=@id ";

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 更新企业备注
        /// </summary>
        public static void UpdateCompanyMsg(int ID, string CompanyMsg)
        {
            SqlParameter[] parms = new SqlParameter[2]
            {
                new SqlParameter("@ID",ID),
                new SqlParameter("@CompanyMsg",CompanyMsg)
            };

            // Mirrors UpdatePersonMsg for the employer side and leaves PersonMsg untouched.
            string sql = "update Person_YPmanage set CompanyMsg=@CompanyMsg where id=@id ";

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
    }
}
