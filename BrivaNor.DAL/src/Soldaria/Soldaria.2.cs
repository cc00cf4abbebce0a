/*
 * Inserts and deletes Soldaria rows, each pairing a person login name with a company login name
 * and a server-side add time.
 */
namespace BrivaNor.DAL.Soldaria
{
	using System.Data;
	using System.Data.SqlClient;
	using BrivaNor.DAL.Basic;

	public class Soldaria
	{
		public static void Add(string PersonPName, string CompanyPName)
		{
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@PersonPName", PersonPName), new SqlParameter("@CompanyPName", CompanyPName) };
			// AddTime comes from the database server's getdate(), not from the caller's clock.
			string cmdText = "insert into Soldaria (LoginName_gr,LoginName_qy,AddTime) values(@PersonPName,@CompanyPName,getdate())";
			DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, parameterValues);
		}

		public static void Delete(int ID)
		{
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@ID", ID) };
			// Deletes by id only; an id with no row simply affects nothing.
			string cmdText = "delete from Soldaria where id=@id ";
			DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, parameterValues);
		}
	}
}
