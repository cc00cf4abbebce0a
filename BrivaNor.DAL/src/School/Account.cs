/*
 * Reads and writes login accounts through static methods that each build a SqlParameter array and
 * pass a parameterized SQL text command to Basic.DbHelper. Most methods use the School_Login
 * table, looked up either by its slname column or by its numeric id. The email lookup instead
 * reads School_Basemeans, matched on sllogname. Lookups return the first row's first column, or
 * fall back to an empty string or null when nothing matches, so callers test for those values. No
 * state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BrivaNor.DAL.School
{
    public class Account
    {
        /// <summary>
        /// Returns slemail from the first matching row. A database NULL also becomes "" through
        /// DBNull.ToString(), so an empty result means either no row or no stored email.
        /// </summary>
        public static string GetUserEmailByUsername(string Username)
        {
            SqlParameter[] sqlParam = { 
			            new SqlParameter("@pname",Username)						
					   };

            DataTable dt = Basic.DbHelper.ExecuteTable(CommandType.Text, "select slemail from [School_Basemeans] where sllogname = @pname", sqlParam);

            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            return "";
        }
        /// <summary>
        /// The database's getdate() sets regtime, so the timestamp comes from the server clock and
        /// not from the caller. The method returns true whenever the ExecuteNonQuery call returns.
        /// </summary>
        public static bool CreateAccount(string username, string password, string IPAdd)
        {

            SqlParameter[] parameters = { 
			new SqlParameter("@slname",username),
			new SqlParameter("@slpwd",password),
            new SqlParameter("@IPAdd",IPAdd)};
            string sql = "insert into School_Login (slname,slpwd,regtime,IPAdd) values (@slname,@slpwd,getdate(),@IPAdd)";
            Basic.DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
            return true;

        }
        /// <summary>
        /// Does the same insert as the three-argument overload but also stores the question and
        /// answer that UserExist later matches against.
        /// </summary>
        public static bool CreateAccount(string username, string password, string question, string answer, string IPAdd)
        {

            SqlParameter[] parameters = { 
			new SqlParameter("@slname",username),
			new SqlParameter("@slpwd",password),
			new SqlParameter("@question",question),
			new SqlParameter("@answer",answer),
            new SqlParameter("@IPAdd",IPAdd)};
            string sql = "insert into School_Login (slname,slpwd,question,answer,regtime,IPAdd) values (@slname,@slpwd,@question,@answer,getdate(),@IPAdd)";
            Basic.DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
            return true;

        }
        /// <summary>
        /// Counts the rows that have this slname. Any count above zero, including a duplicate count
        /// such as 2, yields true.
        /// </summary>
        public static bool IsUsernameExists(string Username)
        {
            SqlParameter[] sqlParam = { 
			            new SqlParameter("@username",Username)						
					   };

            if (Convert.ToInt32(Basic.DbHelper.ExecuteScalar(CommandType.Text, "select count(*) from [School_Login] where slname =@username", sqlParam)) != 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Sets slpwd on every row whose slname matches, and does not check that any row was
        /// changed.
        /// </summary>
        public static void UpdatePassword(string Username, string Password)
        {
            SqlParameter[] sqlParam = { 
			            new SqlParameter("@username",Username),
                        new SqlParameter("@Password",Password)	
					   };

            Basic.DbHelper.ExecuteNonQuery(CommandType.Text, "update [School_Login] set slpwd=@Password  where slname = @Username", sqlParam);
        }
        /// <summary>
        /// Keyed by id rather than by name, it sets the password, question and answer together in
        /// one statement.
        /// </summary>
        public static void UpdatePassword(Int32 UserID, string Password, string Question, string Answer)
        {
            SqlParameter[] sqlParam = { 
			            new SqlParameter("@UserID",UserID),
                        new SqlParameter("@Password",Password),
                        new SqlParameter("@question",Question),
                        new SqlParameter("@answer",Answer)	
					   };

            Basic.DbHelper.ExecuteNonQuery(CommandType.Text, "update [School_Login] set slpwd=@Password,question=@question,Answer=@Answer  where id = @UserID", sqlParam);
        }
        /// <summary>
        /// Changes only slpwd for the row with this id and leaves question and answer as they are.
        /// </summary>
        public static void UpdatePassword(Int32 UserID, string Password)
        {
            SqlParameter[] sqlParam = { 
			            new SqlParameter("@UserID",UserID),
                        new SqlParameter("@Password",Password)
					   };

            Basic.DbHelper.ExecuteNonQuery(CommandType.Text, "update [School_Login] set slpwd=@Password where id = @UserID", sqlParam);
        }
        /// <summary>
        /// Returns slpwd exactly as it is held in the table, or "" when no row has this slname.
        /// </summary>
        public static string GetUserPasswordByUsername(string Username)
        {
            SqlParameter[] sqlParam = { 
			            new SqlParameter("@username",Username)						
					   };

            DataTable dt = Basic.DbHelper.ExecuteTable(CommandType.Text, "select slpwd from [School_Login] where slname = @Username", sqlParam);

            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            return "";
        }


        /// <summary>
        /// Works in the reverse direction of GetUserIDByUserName, mapping an id to its slname, with
        /// "" for an unknown id.
        /// </summary>
        public static string GetUserNameByUserID(Int32 UserID)
        {
            SqlParameter[] sqlParam = { 
			            new SqlParameter("@UserID",UserID)						
					   };

            DataTable dt = Basic.DbHelper.ExecuteTable(CommandType.Text, "select slname from [School_Login] where id = @UserID", sqlParam);

            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            return "";
        }
        /// <summary>
        /// Returns null rather than a number when no row has this slname, so a missing user stays
        /// distinct from every real id value.
        /// </summary>
        public static Int32? GetUserIDByUserName(string Username)
        {
            SqlParameter[] sqlParam = { 
			            new SqlParameter("@username",Username)						
					   };

            DataTable dt = Basic.DbHelper.ExecuteTable(CommandType.Text, "select id from [School_Login] where slname =@username", sqlParam);

            if (dt.Rows.Count > 0)
            {
                return Convert.ToInt32(dt.Rows[0][0]);
            }
            return null;
        }
        /// <summary>
        /// Returns true only when one row matches all three values: name, question and answer. "top
        /// 1" limits the read to a single row, because only existence is checked.
        /// </summary>
        public static bool UserExist(string UserName, string Question, string Answer)
        {
            SqlParameter[] parameters = { 
			new SqlParameter("@UserName",UserName),
			new SqlParameter("@Question",Question),
			new SqlParameter("@Answer",Answer)};

            string sql = "select top 1 * from School_Login where slname=@UserName and question=@Question and answer=@Answer";
            DataTable dt = Basic.DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
            if (dt.Rows.Count > 0)
                return true;
            return false;
        }

    }
}
