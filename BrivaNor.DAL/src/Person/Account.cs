/*
 * Static data-access methods for person accounts, each building a parameterised SQL command and
 * passing it to DbHelper. Login data (password, security question and answer, IP, token) lives in
 * Person_Login, keyed by username and id. Profile data (email, real name, status, photo) lives in
 * Person_Basemeans, keyed by pname, so the two tables are linked on username = pname. Lookups
 * return an empty string, null or false when no row matches instead of throwing. Status reads fall
 * back to 0 when the profile row is missing.
 */
using System;
using System.Web;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using Enums = BrivaNor.Model.Person.Resume.Enums;

namespace BrivaNor.DAL.Person
{
    public partial class Account
    {
        /// <summary>
        /// Removes the user from four tables in one command batch, matching the name against each
        /// table's own column (pname, username, PersonSessName). Returns true whatever the row
        /// counts, so a name with no rows still reports success.
        /// </summary>
        public static bool Delete(string UserName)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@UserName", UserName) };
            string sql = "delete from [Person_Basemeans] where pname=@UserName;delete from [Person_Login] where username=@UserName;delete from [WillJob] where pname=@UserName;delete from [Person_YPmanage] where PersonSessName=@UserName";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
            return true;
        }

        /// <summary>
        /// Returns true only when at least one Person_Login row changed, so an unknown name gives
        /// false.
        /// </summary>
        public static bool ChangePassword(string pname, string password)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@pname", pname), new SqlParameter("@password", password) };
            string sql = "update [Person_Login] set userpwd=@password where username=@pname";
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters) > 0;
        }

        public static bool ChangePassword(int UserID, string Password)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@UserID", UserID), new SqlParameter("@Password", Password) };
            string sql = "update [Person_Login] set userpwd=@password where id=@UserID";
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters) > 0;
        }

        /// <summary>
        /// Password, question and answer are rewritten together, so a caller that only wants a new
        /// password must pass the current question and answer or they are overwritten.
        /// </summary>
        public static bool ChangePassword(int UserID, string Password, string Question, string Answer)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@UserID", UserID), new SqlParameter("@Password", Password), new SqlParameter("@Question", Question), new SqlParameter("@Answer", Answer) };
            string sql = "update [Person_Login] set userpwd=@password,question=@Question,answer=@Answer where  id=@UserID";
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters) > 0;
        }

        /// <summary>
        /// An unknown name yields an empty table, not null.
        /// </summary>
        public static DataTable GetAccountDetails(string pname)
        {
            var dt = new DataTable();
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@pname", pname) };
            string sql = @"select * from [Person_Login] where username=@pname";
            dt = DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
            return dt;
        }

        /// <summary>
        /// Stores the enum's integer value; if the user has no Person_Basemeans row, nothing is
        /// updated and no error is raised.
        /// </summary>
        public static void ChangeUserStatus(string pname, Enums.AccountStatus Status)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@pname", pname), new SqlParameter("@Status", (int)Status) };
            var sql = @"update Person_Basemeans set status=@Status where pname=@pname";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Because of the left join from Person_Login, an existing login with no profile row, or
        /// with a null status, reads as 0. With no login row at all, a null scalar also becomes 0,
        /// since Convert.ToInt32(null) returns 0.
        /// </summary>
        public static Enums.AccountStatus GetUserStatus(string username)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@username", username) };
            var sql = @"select isnull(b.status, 0) from Person_Login a left join Person_Basemeans b on a.username=b.pname where a.username=@username";
            return (Enums.AccountStatus)Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, sql, parameters));
        }

        /// <summary>
        /// Only the first row is read; a missing profile gives an empty string, and a null Email
        /// also becomes empty through DBNull.ToString().
        /// </summary>
        public static string GetUserEmailByUsername(string Username)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@pname", Username) };
            var sql = @"select Email from [Person_Basemeans] where pname = @pname";
            var dt = new DataTable();
            dt = DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            return "";
        }

        public static void UpdateIPAddress(string username, string ip)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@username", username), new SqlParameter("@ip", ip) };
            var sql = @"update Person_Login set IPAdd=@ip where username=@username";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// If several logins share the token, only the first returned row counts; no match gives an
        /// empty string.
        /// </summary>
        public static string GetUsernameByQQToken(string token)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@token", token) };
            var sql = @"select username from Person_Login where token=@token";
            var dt = new DataTable();
            dt = DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["username"].ToString();
            }
            return "";
        }

        /// <summary>
        /// The C# check uses exact, case-sensitive equality, so it can reject a row the SQL
        /// comparison accepted. For example, if the collation treats 'Alice' and 'alice' as equal,
        /// a call with 'Alice' that finds the row 'alice' returns an empty string. Trailing spaces,
        /// which SQL Server equality ignores, are rejected the same way.
        /// </summary>
        public static string GetUserPasswordByUsername(string Username)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@username", Username) };
            string sql = @"select userpwd,username from [Person_Login] where username = @username";
            var dt = new DataTable();
            dt = DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
            if (dt.Rows.Count > 0 && dt.Rows[0]["username"].ToString() == Username)
            {
                return dt.Rows[0]["userpwd"].ToString();
            }
            return "";
        }

        /// <summary>
        /// True only when the name, question and answer all match the same row; top 1 keeps the
        /// fetch to a single row.
        /// </summary>
        public static bool UserExist(string UserName, string Question, string Answer)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@UserName", UserName), new SqlParameter("@Question", Question), new SqlParameter("@Answer", Answer) };
            string sql = @"select top 1 * from Person_Login where username=@UserName and question=@Question and answer=@Answer";
            var dt = new DataTable();
            dt = DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
            if (dt.Rows.Count <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks Person_Login alone, so a login with no profile row still counts as existing.
        /// </summary>
        public static bool UserExist(string UserName)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@UserName", UserName) };
            string sql = @"select top 1 * from Person_Login where username=@UserName ";
            var dt = new DataTable();
            dt = DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
            if (dt.Rows.Count <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks Person_Basemeans, so an email counts only once a profile row holds it.
        /// </summary>
        public static bool EmailExist(string Email)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Email", Email) };
            string sql = @"select top 1 * from Person_Basemeans where Email=@Email ";
            var dt = new DataTable();
            dt = DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
            if (dt.Rows.Count <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null name is sent as DBNull; since 'username = NULL' is never true in SQL, that call
        /// returns null, just like an unknown name.
        /// </summary>
        public static int? GetUserIDByUserName(string UserName)
        {
            var dt = new DataTable();
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@UserName", (object)UserName ?? DBNull.Value) };
            dt = DbHelper.ExecuteTable(CommandType.Text, @"select id from [Person_Login] where username = @UserName", parameters);
            if (dt.Rows.Count > 0)
            {
                return Convert.ToInt32(dt.Rows[0][0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// An empty string covers both a missing profile row and a null realname.
        /// </summary>
        public static string GetRealnameByUsername(string UserName)
        {
            var dt = new DataTable();
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@UserName", (object)UserName ?? DBNull.Value) };
            dt = DbHelper.ExecuteTable(CommandType.Text, @"select realname from [Person_Basemeans] where pname = @UserName", parameters);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// The id is appended to the query text as its decimal digits, using the DbHelper overload
        /// that takes only SQL.
        /// </summary>
        public static string GetUserNameByUserID(int UserID)
        {
            var dt = new DataTable();
            dt = DbHelper.ExecuteTable(@"select username from [Person_Login] where id = " + UserID.ToString());
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Registration and login times both start at the database's current time, status is
        /// written as the literal '1', and a null PromoteID becomes an empty string. It does not
        /// test for an existing name, which UserExist can do beforehand, and returns true without
        /// checking the affected count.
        /// </summary>
        public static bool CreateAccount(string username, string password, string IPAdd, string PromoteID)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@username", username), new SqlParameter("@userpwd", password), new SqlParameter("@IPAdd", IPAdd), new SqlParameter("@promoteUser", PromoteID ?? "") };
            string regstat = "1";
            string sql = "insert into Person_Login (username,userpwd,regtime,IPAdd,LoginTime, promoteUser, status) values (@username,@userpwd,getdate(),@IPAdd,getdate(), @promoteUser,'" + regstat + "');";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
            return true;
        }

    }
}
