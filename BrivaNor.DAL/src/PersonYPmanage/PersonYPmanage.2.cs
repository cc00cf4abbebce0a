/*
 * Maintains Person_YPmanage rows, each holding a person's session name and WillJobID, a company's
 * session name and PostID, the sender, and an isPast value. Add creates a row stamped with the
 * database time and an initial isPast value, and ChangeStatus later rewrites isPast from a
 * PersonYPmanageStatus value. Each side stores its own message in PersonMsg or CompanyMsg without
 * touching the other. All statements use SQL parameters, and the methods other than Add identify a
 * row by id.
 */
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.PersonYPmanage.Enums;
using Model = BrivaNor.Model.PersonYPmanage;


namespace BrivaNor.DAL.PersonYPmanage
{
    public class PersonYPmanage
    {
        public static void ChangeStatus(int ID, PersonYPmanageStatus Status)
        {
            SqlParameter[] parms = {new SqlParameter("@ID",ID),
                                    new SqlParameter("@Status",(int)Status)};
            string sql = "update Person_YPmanage set isPast=@Status where id=@id";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        public static void Add(int WillJobID, string PersonSessName, int PostID, string CompanySessName, string WhoSend, int IsPast)
        {
            SqlParameter[] parms ={ 
                                    new SqlParameter("@WillJobID",WillJobID),
                                    new SqlParameter("@PersonSessName",PersonSessName),
                                    new SqlParameter("@PostID",PostID),
                                    new SqlParameter("@CompanySessName",CompanySessName),
                                    new SqlParameter("@whosend",WhoSend),
                                    new SqlParameter("@isPast",IsPast)};
            // AddTime comes from the database clock, not from the caller.
            string sql = "insert into Person_YPmanage (WillJobID,PersonSessName,PostID,AddTime,CompanySessName,whosend,isPast) values(@WillJobID,@PersonSessName,@PostID,getdate(),@CompanySessName,@whosend,@isPast)";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        public static void Delete(int ID)
        {
            SqlParameter[] parms = { new SqlParameter("@ID", ID) };
            // Removes the row outright by id; no other column is checked.
            string sql = "delete from Person_YPmanage where id=@id ";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 更新个人留言
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="PersonMsg"></param>
        public static void UpdatePersonMsg(int ID, string PersonMsg)
        {
            SqlParameter[] parms = {
                                    new SqlParameter("@ID",ID),
                                    new SqlParameter("@PersonMsg",PersonMsg)};
            // Only PersonMsg changes, so a message saved with UpdateCompanyMsg stays intact.
            string sql = "update Person_YPmanage set PersonMsg=@PersonMsg where id=@id ";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        public static void UpdateCompanyMsg(int ID, string CompanyMsg)
        {
            SqlParameter[] parms = {
                                    new SqlParameter("@ID",ID),
                                    new SqlParameter("@CompanyMsg",CompanyMsg)};
            // The counterpart of UpdatePersonMsg, for the CompanyMsg column.
            string sql = "update Person_YPmanage set CompanyMsg=@CompanyMsg where id=@id ";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
    }
}
