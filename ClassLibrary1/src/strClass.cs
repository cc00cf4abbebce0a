/*
 * Static helpers for ASP.NET pages. They cover subdomain detection from the request host, a
 * database lookup from region name to subdomain, an IP block list read from an XML config file,
 * text shortening, sending a file download, appending to a log, and reading the template path.
 * Most members read HttpContext.Current, so they work only while a request is being handled.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;

namespace ClassLibrary1
{
    /// <summary>
    /// 字符串、域名、IP及导出等公共方法
    /// </summary>
    public class strClass
    {
        /// <summary>
        /// 导航项：值和显示文字
        /// </summary>
        public class dhClass
        {
            /// <summary>
            /// Stores the pair as given, with no null checks.
            /// </summary>
            public dhClass(string value, string text)
            {
                this.value = value;
                this.text = text;
            }

            /// <summary>
            /// 值
            /// </summary>
            public string value { get; set; }

            /// <summary>
            /// 显示文字
            /// </summary>
            public string text { get; set; }
        }

        /// <summary>
        /// 当前子站域名（如 bj.xxx.com 为 bj），主站、IP或两段域名为 www
        /// </summary>
        public static string HostString()
        {
            // Kept when the host does not yield a subdomain.
            string subdomain = "www";
            string host = HttpContext.Current.Request.Url.Host;
            IPAddress ip;
            // Any host starting with "www", including "www2…", and any IP address literal give
            // "www".
            if (!host.StartsWith("www") && !IPAddress.TryParse(host, out ip))
            {
                // Three or four labels give the first label: "bj.xxx.com" gives "bj". "xxx.com"
                // with two labels, or hosts with five or more labels, stay "www".
                if (host.Split('.').Length == 3 || host.Split('.').Length == 4)
                    subdomain = host.Substring(0, host.IndexOf('.')).ToLower().Trim();
            }
            return subdomain;
        }

        /// <summary>
        /// 域名第一段（如 www.xxx.com 为 www）
        /// </summary>
        public static string SubStringHost()
        {
            return HttpContext.Current.Request.Url.Host.Split('.')[0].ToLower();
        }

        /// <summary>
        /// 按地区中文名取子站域名，没有时为 www
        /// </summary>
        public static string returnHostName(string location)
        {
            // The name is passed as a parameter and matched as a substring. When several rows
            // match, the first row returned is used, in no fixed order.
            DataTable dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select Host_EnName from Host where Host_CnName like '%' + @CNName + '%'",
                new SqlParameter("@CNName", location ?? ""));
            return dt.Rows.Count == 0 ? "www" : dt.Rows[0]["Host_EnName"].ToString();
        }

        /// <summary>
        /// 是否含有中文
        /// </summary>
        public static bool IsChina(string str)
        {
            // The range is the basic CJK Unified Ideographs block, and null counts as empty,
            // giving false.
            return Regex.IsMatch(str ?? "", "[\u4e00-\u9fa5]");
        }

        /// <summary>
        /// IP是否被禁止（~/Config/IPText.config：Note/OnOff为1时，Note/IPText中逗号分隔的IP被禁止）
        /// </summary>
        public static bool ReplaceIP(string ip)
        {
            string file = HttpContext.Current.Server.MapPath("~/Config/IPText.config");
            if (!File.Exists(file))
            {
                return false;
            }
            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs and external entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(file);
            XmlNode onOff = doc.SelectSingleNode("Note/OnOff");
            XmlNode ipText = doc.SelectSingleNode("Note/IPText");
            // A missing switch, a value other than "1", or a missing list all mean nothing is
            // blocked.
            if (onOff == null || onOff.InnerText != "1" || ipText == null)
            {
                return false;
            }
            foreach (string s in ipText.InnerText.Split(','))
            {
                // List entries are trimmed but ip is not, and the match is exact, so ranges and
                // wildcards are not supported. Empty entries from ",," are skipped.
                if (s.Trim() != "" && s.Trim() == ip)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 超过length个字时截取前cut个字加...
        /// </summary>
        public static string FormatLeft(string str, int length, int cut)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            // length is the threshold and cut is the kept size: ("abcdefgh", 5, 3) gives "abc...".
            // A cut longer than the string keeps it whole before adding "...".
            return str.Length > length ? str.Substring(0, Math.Min(cut, str.Length)) + "..." : str;
        }

        /// <summary>
        /// 导出文件（如Excel），content为文件内容
        /// </summary>
        public static void ExportToExcel(string contentType, string fileName, string content)
        {
            HttpResponse response = HttpContext.Current.Response;
            // Clears anything already buffered, so only content reaches the download.
            response.Clear();
            response.ContentEncoding = Encoding.UTF8;
            response.ContentType = contentType;
            // The name is URL-encoded so non-ASCII file names survive in the header.
            response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fileName, Encoding.UTF8));
            response.Write(content);
            // Ends the response, so code after this call in the request does not run.
            response.End();
        }

        /// <summary>
        /// 写日志到 ~/log.txt
        /// </summary>
        public static void LogText(string text)
        {
            string path = HttpContext.Current.Server.MapPath("~/log.txt");
            // The timestamp uses the current culture's format, and each call appends one line.
            File.AppendAllText(path, DateTime.Now.ToString() + " | " + text + "\r\n", Encoding.UTF8);
        }

        /// <summary>
        /// 首页模板目录（~/html/indexTemplate/tmpCssPath.txt 的内容，如 /html/indexTemplate/1）
        /// </summary>
        public static string style_css
        {
            get
            {
                string file = HttpContext.Current.Server.MapPath("~/html/indexTemplate/tmpCssPath.txt");
                // A missing file gives "", so links built from it become root-relative.
                return File.Exists(file) ? File.ReadAllText(file).Trim() : "";
            }
        }
    }
}
