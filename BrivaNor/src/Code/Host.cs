/*
 * Reads the Host table keyed by Host_EnName. It can return one scalar column of region ids, an
 * open reader over one site's whole row, or a table of every row with Host_IsPast=1 sorted by
 * Host_Order.
 */
using System.Data;
using System.Data.SqlClient;

namespace BrivaNor.Code
{
    /// <summary>
    /// 分站（Host表，按二级域名Host_EnName）
    /// </summary>
    public class Host
    {
        /// <summary>
        /// 分站所辖地区的编号（Host_EnClass，逗号分隔，用于 in (...)）
        /// </summary>
        public static string host_class(string host)
        {
            object value = DbHelper.ExecuteScalar(CommandType.Text, "select Host_EnClass from Host where Host_EnName=@host", new SqlParameter("@host", host));
            // An unknown host gives "" instead of null, so callers building an in (...) list get
            // an empty string.
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// 分站资料：Host_CnName、Host_key、Host_De等
        /// </summary>
        public static SqlDataReader host_TitleName(string host)
        {
            // The reader is returned open, and the caller has to close it.
            return DbHelper.ExecuteReader(CommandType.Text, "select * from Host where Host_EnName=@host", new SqlParameter("@host", host));
        }

        /// <summary>
        /// 所有生效的分站
        /// </summary>
        public static DataTable HostTable()
        {
            return DbHelper.ExecuteTable(CommandType.Text, "select * from Host where Host_IsPast=1 order by Host_Order");
        }
    }
}
