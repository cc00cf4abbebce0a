/*
 * Looks up sub-site rows in the Host table and maps them to SubSiteItem objects. Three readers
 * build the same item shape from a row: the active list, an exact match on Host_EnName and a
 * partial match on Host_CnName. Two more return only the Chinese name or a yes/no existence check
 * for an English name. Every query goes through DbHelper with parameters, and nothing here writes
 * to the table.
 */
namespace BrivaNor.DAL.SubSite
{
	using BrivaNor.DAL.Basic;
	using BrivaNor.Model.SubSite;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlClient;

	public class Host
	{
		public static List<SubSiteItem> GetAllActiveSubSites()
		{
			List<SubSiteItem> list = new List<SubSiteItem>();
			// Only rows with Host_IsPast = 1 come back, already sorted by Host_Order in SQL, so
			// the list keeps the database order.
			DataTable table = DbHelper.ExecuteTable(CommandType.Text, "select * from Host where Host_IsPast=1 order by Host_Order", new SqlParameter[0]);
			// An empty table skips the loop and yields an empty list, never null.
			if (table.Rows.Count > 0)
			{
				foreach (DataRow row in table.Rows)
				{
					// Text columns use ToString, which turns a DBNull into an empty string.
					// Host_IsPast becomes false when null, and a null Host_Order becomes 0x1869f,
					// because Convert.ToInt32 would throw on DBNull. The City column is stored in
					// CityID as text.
					SubSiteItem item = new SubSiteItem {
						ID = Convert.ToInt32(row["ID"]),
						Host_CnName = row["Host_CnName"].ToString(),
						Host_EnName = row["Host_EnName"].ToString(),
						Host_EnClass = row["Host_EnClass"].ToString(),
						Host_Img = row["Host_Img"].ToString(),
						Host_IsPast = !(row["Host_IsPast"] is DBNull) && Convert.ToBoolean(row["Host_IsPast"]),
						Host_Order = row["Host_Order"] is DBNull ? 0x1869f : Convert.ToInt32(row["Host_Order"]),
						Host_Key = row["Host_Key"].ToString(),
						Host_De = row["Host_De"].ToString(),
						PinYin = row["PinYin"].ToString(),
						CityID = row["City"].ToString()
					};
					list.Add(item);
				}
			}
			return list;
		}

		public static string GetSubSiteCNName(string SubDomain)
		{
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@Host", SubDomain) };
			object obj2 = DbHelper.ExecuteScalar(CommandType.Text, "select Host_CnName from Host where Host_EnName=@Host", parameterValues);
			// A missing row or null result returns an empty string rather than null.
			if (obj2 != null)
			{
				return obj2.ToString();
			}
			return "";
		}

		public static SubSiteItem GetSubSite(string SubDomain)
		{
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@Host", SubDomain) };
			DataTable table = DbHelper.ExecuteTable(CommandType.Text, "select * from Host where Host_EnName=@Host", parameterValues);
			// No match returns null; with several matches only the first row is mapped.
			if (table.Rows.Count == 0)
			{
				return null;
			}
			return new SubSiteItem { 
				ID = Convert.ToInt32(table.Rows[0]["ID"]),
				Host_CnName = table.Rows[0]["Host_CnName"].ToString(),
				Host_EnName = table.Rows[0]["Host_EnName"].ToString(),
				Host_EnClass = table.Rows[0]["Host_EnClass"].ToString(),
				Host_Img = table.Rows[0]["Host_Img"].ToString(),
				Host_IsPast = !(table.Rows[0]["Host_IsPast"] is DBNull) && Convert.ToBoolean(table.Rows[0]["Host_IsPast"]),
				Host_Order = table.Rows[0]["Host_Order"] is DBNull ? 0x1869f : Convert.ToInt32(table.Rows[0]["Host_Order"]),
				Host_Key = table.Rows[0]["Host_Key"].ToString(),
				Host_De = table.Rows[0]["Host_De"].ToString(),
				PinYin = table.Rows[0]["PinYin"].ToString(),
				CityID = table.Rows[0]["City"].ToString()
			};
		}

		public static SubSiteItem GetSubSiteByCNName(string CNName)
		{
			// The name is wrapped in % wildcards for a substring match, so 'Bei' searches '%Bei%'.
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@CNName", "%" + CNName + "%") };
			DataTable table = DbHelper.ExecuteTable(CommandType.Text, "select * from Host where Host_CnName like @CNName", parameterValues);
			// The query has no ORDER BY, so when several rows match it does not fix which one
			// comes first.
			if (table.Rows.Count == 0)
			{
				return null;
			}
			return new SubSiteItem { 
				ID = Convert.ToInt32(table.Rows[0]["ID"]),
				Host_CnName = table.Rows[0]["Host_CnName"].ToString(),
				Host_EnName = table.Rows[0]["Host_EnName"].ToString(),
				Host_EnClass = table.Rows[0]["Host_EnClass"].ToString(),
				Host_Img = table.Rows[0]["Host_Img"].ToString(),
				Host_IsPast = !(table.Rows[0]["Host_IsPast"] is DBNull) && Convert.ToBoolean(table.Rows[0]["Host_IsPast"]),
				Host_Order = table.Rows[0]["Host_Order"] is DBNull ? 0x1869f : Convert.ToInt32(table.Rows[0]["Host_Order"]),
				Host_Key = table.Rows[0]["Host_Key"].ToString(),
				Host_De = table.Rows[0]["Host_De"].ToString(),
				PinYin = table.Rows[0]["PinYin"].ToString(),
				CityID = table.Rows[0]["City"].ToString()
			};
		}

		public static bool IsSubSiteExist(string SubDomain)
		{
			SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@Host", SubDomain) };
			object obj2 = DbHelper.ExecuteScalar(CommandType.Text, "select Host_EnName from Host where Host_EnName=@Host", parameterValues);
			// True only when a value came back and its text is non-empty.
			if ((obj2 != null) && !(obj2.ToString() == ""))
			{
				return true;
			}
			return false;
		}
	}
}
