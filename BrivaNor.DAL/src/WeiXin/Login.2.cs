/*
 * Stores and reads Weixin login records in Weixin_Login, each with tokens, openid, three dates, a
 * Data text and the linked user name and type. Add and Update write every column from a
 * Weixin_Login_Model. Get rebuilds the model from a single row, found by openid or by
 * Weixin_Login_ID, and Delete removes rows by either key. The write methods return true once the
 * command has run and do not check how many rows changed.
 */
namespace BrivaNor.DAL.WeiXin
{
	using BrivaNor.DAL.Basic;
	using UserType = BrivaNor.Model.User.Enums.UserType;
	using BrivaNor.Model.Weixin;
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Runtime.CompilerServices;

	public class Login
	{
		public static bool Add(Weixin_Login_Model o)
		{
			// Weixin_Login_ID is not in the column list and the method returns no id, so a caller
			// needing the new row's id must read it back separately.
			string cmdText = "insert into Weixin_Login (UserType,access_token,refresh_token,openid,CreateDate,UpdateDate,LatestRefreshDate,Data,UserPname ) values (@UserType,@access_token,@refresh_token,@openid,@CreateDate,@UpdateDate,@LatestRefreshDate,@Data,@UserPname )";
			// UserType is stored as its integer value; all dates are taken from the model, not
			// from the server clock.
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@UserType", (int) o.UserType), new SqlParameter("@UserPname", o.UserPname), new SqlParameter("@access_token", o.access_token), new SqlParameter("@refresh_token", o.refresh_token), new SqlParameter("@openid", o.openid), new SqlParameter("@CreateDate", o.CreateDate), new SqlParameter("@UpdateDate", o.UpdateDate), new SqlParameter("@LatestRefreshDate", o.LatestRefreshDate), new SqlParameter("@Data", o.Data) };
			DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, parameterValues);
			return true;
		}

		public static bool Delete(int Weixin_Login_ID)
		{
			string cmdText = "delete from Weixin_Login where Weixin_Login_ID=@Weixin_Login_ID";
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@Weixin_Login_ID", Weixin_Login_ID) };
			DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, parameterValues);
			return true;
		}

		public static bool Delete(string OpenID)
		{
			// Removes every row with this OpenID, not just one.
			string cmdText = "delete from Weixin_Login where OpenID=@OpenID";
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@OpenID", OpenID) };
			DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, parameterValues);
			return true;
		}

		public static Weixin_Login_Model Get(string OpenID)
		{
			// top 1 means at most one row comes back, so Count == 1 is the found case. With
			// duplicate openids the query does not fix which row is picked.
			string cmdText = "select top 1 * from Weixin_Login where OpenID=@OpenID";
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@OpenID", OpenID) };
			DataTable table = DbHelper.ExecuteTable(CommandType.Text, cmdText, parameterValues);
			if (table.Rows.Count == 1)
			{
				// Convert.ToDateTime and Convert.ToInt32 throw on DBNull, so CreateDate,
				// UpdateDate, LatestRefreshDate, Weixin_Login_ID and UserType must be non-null.
				// Text columns turn null into an empty string.
				return new Weixin_Login_Model { 
					access_token = table.Rows[0]["access_token"].ToString(),
					CreateDate = Convert.ToDateTime(table.Rows[0]["CreateDate"]),
					Data = table.Rows[0]["Data"].ToString(),
					LatestRefreshDate = Convert.ToDateTime(table.Rows[0]["LatestRefreshDate"]),
					openid = table.Rows[0]["openid"].ToString(),
					refresh_token = table.Rows[0]["refresh_token"].ToString(),
					UserPname = table.Rows[0]["UserPname"].ToString(),
					Weixin_Login_ID = Convert.ToInt32(table.Rows[0]["Weixin_Login_ID"]),
					UpdateDate = Convert.ToDateTime(table.Rows[0]["UpdateDate"]),
					UserType = (UserType) Convert.ToInt32(table.Rows[0]["UserType"])
				};
			}
			return null;
		}

		public static Weixin_Login_Model Get(int Weixin_Login_ID)
		{
			// Uses the same mapping as Get(string), keyed by Weixin_Login_ID, and returns null
			// when no row matches.
			string cmdText = "select top 1 * from Weixin_Login where Weixin_Login_ID=@Weixin_Login_ID";
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@Weixin_Login_ID", Weixin_Login_ID) };
			DataTable table = DbHelper.ExecuteTable(CommandType.Text, cmdText, parameterValues);
			if (table.Rows.Count == 1)
			{
				return new Weixin_Login_Model { 
					access_token = table.Rows[0]["access_token"].ToString(),
					CreateDate = Convert.ToDateTime(table.Rows[0]["CreateDate"]),
					Data = table.Rows[0]["Data"].ToString(),
					LatestRefreshDate = Convert.ToDateTime(table.Rows[0]["LatestRefreshDate"]),
					openid = table.Rows[0]["openid"].ToString(),
					refresh_token = table.Rows[0]["refresh_token"].ToString(),
					UserPname = table.Rows[0]["UserPname"].ToString(),
					Weixin_Login_ID = Convert.ToInt32(table.Rows[0]["Weixin_Login_ID"]),
					UpdateDate = Convert.ToDateTime(table.Rows[0]["UpdateDate"]),
					UserType = (UserType) Convert.ToInt32(table.Rows[0]["UserType"])
				};
			}
			return null;
		}

		public static bool Update(Weixin_Login_Model o)
		{
			// Overwrites all columns, CreateDate included, on the row with o.Weixin_Login_ID, so
			// the model should come from Get or carry every field. An id that matches nothing
			// changes nothing and still returns true.
			string cmdText = "update Weixin_Login set UserType=@UserType,access_token=@access_token,refresh_token=@refresh_token,openid=@openid,CreateDate=@CreateDate,UpdateDate=@UpdateDate,LatestRefreshDate=@LatestRefreshDate,Data=@Data,UserPname=@UserPname where Weixin_Login_ID=@Weixin_Login_ID";
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@UserType", (int) o.UserType), new SqlParameter("@access_token", o.access_token), new SqlParameter("@refresh_token", o.refresh_token), new SqlParameter("@openid", o.openid), new SqlParameter("@CreateDate", o.CreateDate), new SqlParameter("@UpdateDate", o.UpdateDate), new SqlParameter("@LatestRefreshDate", o.LatestRefreshDate), new SqlParameter("@Weixin_Login_ID", o.Weixin_Login_ID), new SqlParameter("@Data", o.Data), new SqlParameter("@UserPname", o.UserPname) };
			DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, parameterValues);
			return true;
		}
	}
}
