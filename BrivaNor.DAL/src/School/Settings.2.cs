/*
 * Reads the regreadme text of the Page_Basemeans row whose readobject is 'Company' and returns it
 * as a string.
 */
namespace BrivaNor.DAL.School
{
	using BrivaNor.DAL.Basic;
	using System.Data;
	using System.Data.SqlClient;

	public class Settings
	{
		public static string GetRegisterReadMe()
		{
			string cmdText = "select regreadme from [Page_Basemeans] where readobject='Company'";
			return DbHelper.ExecuteScalar(CommandType.Text, cmdText, new SqlParameter[0]).ToString();
		}
	}
}
