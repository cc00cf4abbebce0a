/*
 * Issues and redeems password-recovery codes stored in User_Getpassword. Create records a new code
 * for a user name and type. Get maps a code back to that user while the code is under three days
 * old.
 */
namespace BrivaNor.DAL.User
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using BrivaNor.DAL.Basic;
	using UserType = BrivaNor.Model.User.Enums.UserType;

	public class GetPassword
	{
		public static void Create(string username, UserType user_type, ref string code)
		{
			// A GUID without dashes, upper-cased, gives a 32-character hex code, which is handed
			// back to the caller through the ref parameter.
			code = Guid.NewGuid().ToString().Replace("-","");
			code = code.ToUpper();

			string cmdText = "insert into User_Getpassword (UserType,UserName,GetPasswordCode,CodeCreateTime) values (@UserType,@UserName,@GetPasswordCode,getdate()); ";
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@UserType", (int)user_type), new SqlParameter("@UserName", username), new SqlParameter("@GetPasswordCode", code) };
			DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, parameterValues);
		}

		public static bool Get(string code, ref string username, ref UserType user_type)
		{
			// Codes older than three days by the server clock are not matched.
			string cmdText = "select UserName,UserType from User_Getpassword where GetPasswordCode=@GetPasswordCode and CodeCreateTime> dateadd(day,-3,getdate()); ";
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@GetPasswordCode", code) };
			DataTable table = DbHelper.ExecuteTable(CommandType.Text, cmdText, parameterValues);
			if (table.Rows.Count > 0)
			{
				username = table.Rows[0]["UserName"].ToString();
				user_type = (UserType)Convert.ToInt32(table.Rows[0]["UserType"]);
				return true;
			}
			// On false, username and user_type keep their incoming values.
			return false;
		}
	}
}
