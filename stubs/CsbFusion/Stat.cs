// Stand-in for the CsbFusion library (the maker's statistics), which can't be had: what its statistics share.
// Reads the site's database through the connection string "0745Job" and writes the results as chart XML
// (<graph><set .../></graph>, the chart data the FusionDate pages write) or as an HTML table (the pages' _tb).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using System.Text;
using System.Web;

namespace CsbFusion
{
    internal static class Stat
    {
        internal static DataTable Query(string sql, params SqlParameter[] parms)
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["0745Job"].ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parms);
                DataTable dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// 最近 times 天（含今天），从早到晚
        /// </summary>
        internal static DateTime[] Days(int times)
        {
            if (times < 1) times = 1;
            DateTime[] days = new DateTime[times];
            for (int i = 0; i < times; i++)
                days[i] = DateTime.Today.AddDays(i - times + 1);
            return days;
        }

        /// <summary>
        /// 最近 times 天里 table.column（日期列）每天的记录数
        /// </summary>
        internal static int[] PerDay(string table, string column, DateTime[] days)
        {
            int[] counts = new int[days.Length];
            DataTable dt = Query("select " + column + " from " + table + " where datediff(day," + column + ",getdate())<@days", new SqlParameter("@days", days.Length));
            foreach (DataRow row in dt.Rows)
            {
                if (row[0] is DBNull) continue;
                int i = (Convert.ToDateTime(row[0]).Date - days[0]).Days;
                if (i >= 0 && i < counts.Length) counts[i]++;
            }
            return counts;
        }

        /// <summary>
        /// 查询结果的前两列：名称、数量
        /// </summary>
        internal static List<KeyValuePair<string, int>> Pairs(DataTable dt)
        {
            List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
            foreach (DataRow row in dt.Rows)
            {
                string name = row[0] is DBNull || row[0].ToString().Trim() == "" ? "未填写" : row[0].ToString();
                list.Add(new KeyValuePair<string, int>(name, row[1] is DBNull ? 0 : Convert.ToInt32(row[1])));
            }
            return list;
        }

        internal static List<KeyValuePair<string, int>> Pairs(DateTime[] days, int[] counts)
        {
            List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
            for (int i = 0; i < days.Length; i++)
                list.Add(new KeyValuePair<string, int>(days[i].ToString("MM-dd"), counts[i]));
            return list;
        }

        /// <summary>
        /// 单组数据的图表 XML
        /// </summary>
        internal static string Chart(string caption, string xName, string yName, IList<KeyValuePair<string, int>> sets, string[] color)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<graph caption='" + SecurityElement.Escape(caption) + "' xAxisName='" + SecurityElement.Escape(xName) + "' yAxisName='" + SecurityElement.Escape(yName) + "' decimalPrecision='0' formatNumberScale='0'>");
            for (int i = 0; i < sets.Count; i++)
                sb.Append("<set name='" + SecurityElement.Escape(sets[i].Key) + "' value='" + sets[i].Value + "' color='" + color[i % color.Length] + "' />");
            sb.Append("</graph>");
            return sb.ToString();
        }

        /// <summary>
        /// 多组数据（按天）的图表 XML
        /// </summary>
        internal static string Chart(string caption, DateTime[] days, string[] series, int[][] values, string[] color)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<graph caption='" + SecurityElement.Escape(caption) + "' xAxisName='日期' yAxisName='数量' decimalPrecision='0' formatNumberScale='0'>");
            sb.Append("<categories>");
            foreach (DateTime day in days)
                sb.Append("<category name='" + day.ToString("MM-dd") + "' />");
            sb.Append("</categories>");
            for (int s = 0; s < series.Length; s++)
            {
                sb.Append("<dataset seriesName='" + SecurityElement.Escape(series[s]) + "' color='" + color[s % color.Length] + "'>");
                foreach (int v in values[s])
                    sb.Append("<set value='" + v + "' />");
                sb.Append("</dataset>");
            }
            sb.Append("</graph>");
            return sb.ToString();
        }

        /// <summary>
        /// HTML 表格
        /// </summary>
        internal static string Table(string[] head, IEnumerable<string[]> rows)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<table><tr>");
            foreach (string h in head)
                sb.Append("<th>" + HttpUtility.HtmlEncode(h) + "</th>");
            sb.Append("</tr>");
            foreach (string[] row in rows)
            {
                sb.Append("<tr>");
                foreach (string cell in row)
                    sb.Append("<td>" + HttpUtility.HtmlEncode(cell) + "</td>");
                sb.Append("</tr>");
            }
            sb.Append("</table>");
            return sb.ToString();
        }

        internal static string Table(string nameHead, string countHead, IList<KeyValuePair<string, int>> sets)
        {
            List<string[]> rows = new List<string[]>();
            foreach (KeyValuePair<string, int> p in sets)
                rows.Add(new string[] { p.Key, p.Value.ToString() });
            return Table(new string[] { nameHead, countHead }, rows);
        }
    }
}
