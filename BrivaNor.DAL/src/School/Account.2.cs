/*
 * Reads and writes login rows in School_Login, plus one email column in School_Basemeans. Each
 * method builds a fresh parameter array and hands one parameterized text query to DbHelper. Rows
 * are matched either by login name (slname) or by numeric id, and GetUserIDByUserName and
 * GetUserNameByUserID translate between those two keys. Lookups that find nothing return an empty
 * string or null instead of throwing, so callers must test for those values. Every method is
 * static and no state is kept between calls.
 */
using System;

using System.Linq;
using System.Data;
using System.Data.SqlClient;


using BrivaNor.DAL.Basic;
using BrivaNor.Model;

namespace BrivaNor.DAL.School
{
    public class Account
    {
        public static string GetUserEmailByUsername(string Username)
        {
            SqlParameter[] parms = { new SqlParameter("@pname", Username) };
            // The email is read from School_Basemeans, whose sllogname holds the same login name
            // as School_Login.slname (GetBySchoolID joins on exactly that). A login without a
            // profile row therefore yields an empty string.
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select slemail from [School_Basemeans] where sllogname = @pname", parms);
            if (dt.Rows.Count > 0)
            {
                // Only the first row is used, so if several profile rows share a name, the rest
                // are ignored.
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Inserts a login row whose regtime is taken from the database server clock. The result is
        /// true whenever ExecuteNonQuery returns, so the bool carries no outcome of its own.
        /// </summary>
        public static bool CreateAccount(string username, string password, string IPAdd)
        {
            SqlParameter[] parms = { new SqlParameter("@slname", username),
                                     new SqlParameter("@slpwd", password),
                                     new SqlParameter("@IPAdd", IPAdd)
                                   };
            // The insert does not look for an existing slname. IsUsernameExists answers that
            // question with a separate count query.
            string sql = "insert into School_Login (slname,slpwd,regtime,IPAdd) values (@slname,@slpwd,getdate(),@IPAdd)";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
            return true;
        }

        /// <summary>
        /// Same insert as the three-argument overload, but it also stores the recovery question and
        /// answer, which UserExist later matches exactly.
        /// </summary>
        public static bool CreateAccount(string username, string password, string question, string answer, string IPAdd)
        {
            SqlParameter[] parms = { new SqlParameter("@slname", username),
                                     new SqlParameter("@slpwd", password),
                                     new SqlParameter("@question", question),
                                     new SqlParameter("@answer", answer),
                                     new SqlParameter("@IPAdd", IPAdd)
                                   };
            string sql = "insert into School_Login (slname,slpwd,question,answer,regtime,IPAdd) values (@slname,@slpwd,@question,@answer,getdate(),@IPAdd)";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
            return true;
        }

        public static bool IsUsernameExists(string Username)
        {
            SqlParameter[] parms = { 
                                     new SqlParameter("@username", Username)
                                   };
            string sql = "select count(*) from [School_Login] where slname =@username";   
            // Any count above zero gives true, including duplicates. For example, 2 matching rows
            // gives true and 0 gives false.
            if (Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, sql, parms)) == 0)
                return false;
            else
                return true;            
        }

        public static void UpdatePassword(string Username, string Password)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@username", Username),
                                    new SqlParameter("@Password", Password)  
                                   };
            // Every row whose slname matches gets the new password, so if a name appears twice,
            // both rows change.
            string sql = "update [School_Login] set slpwd=@Password  where slname = @Username";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        /// <summary>
        /// Keyed by id instead of name, and it replaces the recovery question and answer in the
        /// same statement as the password.
        /// </summary>
        public static void UpdatePassword(int UserID, string Password, string Question, string Answer)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@UserID", UserID),
                                    new SqlParameter("@Password", Password),  
                                    new SqlParameter("@question", Question),  
                                    new SqlParameter("@answer", Answer)  
                                   };
            string sql = "update [School_Login] set slpwd=@Password,question=@question,Answer=@Answer  where id = @UserID";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        public static void UpdatePassword(int UserID, string Password)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@UserID", UserID),
                                    new SqlParameter("@Password", Password)  
                                   };
            // Only slpwd changes here; question and answer keep their stored values.
            string sql = "update [School_Login] set slpwd=@Password where id = @UserID";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        public static string GetUserPasswordByUsername(string Username)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@username", Username)  
                                   };
            // Returns the stored slpwd text as it is. An unknown name gives an empty string, which
            // callers cannot tell apart from an empty stored password.
            string sql = "select slpwd from [School_Login] where slname = @Username";
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, parms);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }

        public static string GetUserNameByUserID(int UserID)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@UserID", UserID)  
                                   };
            // Inverse of GetUserIDByUserName: an id with no row gives an empty string.
            string sql = "select slname from [School_Login] where id = @UserID";
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, parms);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }

        public static int? GetUserIDByUserName(string Username)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@username", Username)  
                                   };
            string sql = "select id from [School_Login] where slname =@username";
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, parms);
            if (dt.Rows.Count > 0)
            {
                // Convert.ToInt32 turns the boxed id column into the int returned.
                return Convert.ToInt32(dt.Rows[0][0]);
            }
            else
            {
                // Null rather than 0 lets callers tell an unknown name apart from a real id.
                return null;
            }
        }

        public static bool UserExist(string UserName, string Question, string Answer)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@UserName", UserName),
                                    new SqlParameter("@Question", Question),
                                    new SqlParameter("@Answer", Answer)
                                   };
            // Gives true only when name, question and answer all match in the same row. Comparison
            // follows the database collation, and top 1 fetches at most one row because only
            // existence matters.
            string sql = "select top 1 * from School_Login where slname=@UserName and question=@Question and answer=@Answer";
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, parms);
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }
    }
}
