/*
 * Looks up sub-site records in the Host table through Basic.DbHelper, keyed by the Host_EnName
 * subdomain string or by a partial Host_CnName match. The existence and name checks read a single
 * scalar. The record lookups map whole rows into SubSiteItem models, where a NULL Host_IsPast
 * becomes false, a NULL Host_Order becomes 99999, and the City column is copied into CityID. The
 * single-record methods return null when nothing matches, while the list method returns an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace BrivaNor.DAL.SubSite
{
    public class Host
    {
        /// <summary>
        /// Treats a null scalar and an empty-string Host_EnName the same way, as absence. A DBNull
        /// value also ends as false, because DBNull.ToString() returns an empty string.
        /// </summary>
        public static  bool IsSubSiteExist(string SubDomain)
        {
            SqlParameter[] parameters = { new SqlParameter("@Host", SubDomain) };
            string sql = "select Host_EnName from Host where Host_EnName=@Host";
            object obj = Basic.DbHelper.ExecuteScalar(CommandType.Text, sql, parameters);
            if (obj == null || obj.ToString() == "")
            { return false; }
            else
            { return true; }
        }
        /// <summary>
        /// Returns "" for a missing row. A NULL Host_CnName also comes back as "" through
        /// DBNull.ToString().
        /// </summary>
        public static string GetSubSiteCNName(string SubDomain)
        {
            SqlParameter[] parameters = { new SqlParameter("@Host", SubDomain) };
            string sql = "select Host_CnName from Host where Host_EnName=@Host";
            object obj = Basic.DbHelper.ExecuteScalar(CommandType.Text, sql, parameters);
            if (obj == null)
            { return ""; }
            else
            { return obj.ToString(); }
        }
        public static BrivaNor.Model.SubSite.SubSiteItem GetSubSite(string SubDomain)
        {
            SqlParameter[] parameters = { new SqlParameter("@Host", SubDomain) };
            string sql = "select * from Host where Host_EnName=@Host";
            DataTable dt = Basic.DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
            // If several hosts share the subdomain, only the first returned row is mapped.
            if (dt.Rows.Count == 0)
            { return null; }
            else
            {
                BrivaNor.Model.SubSite.SubSiteItem model = new BrivaNor.Model.SubSite.SubSiteItem();
                model.ID = Convert.ToInt32(dt.Rows[0]["ID"]);
                model.Host_CnName = dt.Rows[0]["Host_CnName"].ToString();
                model.Host_EnName = dt.Rows[0]["Host_EnName"].ToString();
                model.Host_EnClass = dt.Rows[0]["Host_EnClass"].ToString();
                model.Host_Img = dt.Rows[0]["Host_Img"].ToString();
                // A NULL Host_IsPast is read as false. In SQL the same NULL also fails
                // GetAllActiveSubSites' Host_IsPast=1 filter, so such a site is left out of that
                // list.
                model.Host_IsPast = dt.Rows[0]["Host_IsPast"] is DBNull ? false : Convert.ToBoolean(dt.Rows[0]["Host_IsPast"]);
                // A NULL order is given the large placeholder 99999 instead of failing the
                // Convert.ToInt32 call.
                model.Host_Order = dt.Rows[0]["Host_Order"] is DBNull ? 99999 : Convert.ToInt32(dt.Rows[0]["Host_Order"]);
                model.Host_Key = dt.Rows[0]["Host_Key"].ToString();
                model.Host_De = dt.Rows[0]["Host_De"].ToString();
                model.PinYin = dt.Rows[0]["PinYin"].ToString();
                model.CityID = dt.Rows[0]["City"].ToString();
                return model;
            }
        }
        public static BrivaNor.Model.SubSite.SubSiteItem GetSubSiteByCNName(string CNName)
        {
            // A null name is sent as DBNull. The concatenation in the LIKE pattern then yields
            // NULL under SQL Server's default settings, so no row matches and the method returns
            // null.
            SqlParameter[] parameters = { new SqlParameter("@CNName", (object)CNName ?? DBNull.Value) };
            // Performs a substring match: "abc" becomes the pattern %abc% and matches any
            // Host_CnName that contains it. A % or _ inside the name also acts as a wildcard. With
            // no ORDER BY, the row mapped from several matches is whichever one the server returns
            // first.
            DataTable dt = Basic.DbHelper.ExecuteTable(CommandType.Text, "select * from Host where Host_CnName like '%' + @CNName + '%'", parameters);
            if (dt.Rows.Count == 0)
            { return null; }
            else
            {
                BrivaNor.Model.SubSite.SubSiteItem model = new BrivaNor.Model.SubSite.SubSiteItem();
                model.ID = Convert.ToInt32(dt.Rows[0]["ID"]);
                model.Host_CnName = dt.Rows[0]["Host_CnName"].ToString();
                model.Host_EnName = dt.Rows[0]["Host_EnName"].ToString();
                model.Host_EnClass = dt.Rows[0]["Host_EnClass"].ToString();
                model.Host_Img = dt.Rows[0]["Host_Img"].ToString();
                model.Host_IsPast = dt.Rows[0]["Host_IsPast"] is DBNull ? false : Convert.ToBoolean(dt.Rows[0]["Host_IsPast"]);
                model.Host_Order = dt.Rows[0]["Host_Order"] is DBNull ? 99999 : Convert.ToInt32(dt.Rows[0]["Host_Order"]);
                model.Host_Key = dt.Rows[0]["Host_Key"].ToString();
                model.Host_De = dt.Rows[0]["Host_De"].ToString();
                model.PinYin = dt.Rows[0]["PinYin"].ToString();
                model.CityID = dt.Rows[0]["City"].ToString();
                return model;
            }
        }
        public static List<BrivaNor.Model.SubSite.SubSiteItem> GetAllActiveSubSites()
        {
            List<BrivaNor.Model.SubSite.SubSiteItem> models = new List<Model.SubSite.SubSiteItem>();
            // In ascending order SQL Server places NULL Host_Order values before numbered ones.
            // Such sites therefore come first in the list, even though their models carry 99999.
            DataTable dt = Basic.DbHelper.ExecuteTable(CommandType.Text, "select * from Host where Host_IsPast=1 order by Host_Order");
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    BrivaNor.Model.SubSite.SubSiteItem model = new BrivaNor.Model.SubSite.SubSiteItem();
                    model.ID = Convert.ToInt32(dr["ID"]);
                    model.Host_CnName = dr["Host_CnName"].ToString();
                    model.Host_EnName = dr["Host_EnName"].ToString();
                    model.Host_EnClass = dr["Host_EnClass"].ToString();
                    model.Host_Img = dr["Host_Img"].ToString();
                    model.Host_IsPast = dr["Host_IsPast"] is DBNull ? false : Convert.ToBoolean(dr["Host_IsPast"]);
                    model.Host_Order = dr["Host_Order"] is DBNull ? 99999 : Convert.ToInt32(dr["Host_Order"]);
                    model.Host_Key = dr["Host_Key"].ToString();
                    model.Host_De = dr["Host_De"].ToString();
                    model.PinYin = dr["PinYin"].ToString();
                    model.CityID = dr["City"].ToString();
                    models.Add(model);
                }
            }
            // Returns an empty list, never null, when no active site exists.
            return models;
        }
    }
}
