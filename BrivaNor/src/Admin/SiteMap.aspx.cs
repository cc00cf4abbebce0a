/*
 * Regenerates sitemap.xml from the newest database rows. The click handler builds the whole
 * document as one string: a home entry, then up to topCount entries each from articles, companies,
 * job postings, resumes and WillJob rows. It writes that string over the file in a single write.
 * Page_Load supplies the host-based url, the file path and the session name the handler's access
 * check uses. The private helper strips tags and a few characters from text.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Code;
using System.IO;

namespace BrivaNor.Admin
{
    public class Admin_SiteMap : Class1
    {
        /// <summary>
        /// These are page-instance fields: xmlStr starts empty on every request because a new page
        /// object is built, and sw stays null until the writer opens, which the finally block
        /// checks.
        /// </summary>
        StreamWriter sw;
        string xmlStr = "";
        System.Data.DataTable dt;
        string sSession; 
        string url;
        string filePath;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputText TextBox1;
        protected DropDownList DropDownList1;
        protected Button siteMap_All;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            url = "http://" + Request.ServerVariables["HTTP_HOST"];
            // Resolved relative to this page's Admin folder, so the file is written one level up.
            filePath = Server.MapPath("../sitemap.xml");
            sSession = Request.Cookies["AdminUser"].Values["name"];
            if (CA.Exists_Purview(sSession, "39_0")) { NoPurview(); return; }
        }

        /// <summary>
        /// Because this is a field initializer, CA exists before Page_Load runs, even though it is
        /// declared after it.
        /// </summary>
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();

        protected void siteMap_All_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(sSession, "39_1")) { NoPurview(); return; }
            int topCount;
            // A blank or non-numeric value leaves topCount at 0; "select top 0" returns no rows,
            // so the file then holds only the home entry.
            int.TryParse(TextBox1.Value, out topCount);
            try
            {
                // site map 文件设置。
                sw = new StreamWriter(filePath, false, System.Text.Encoding.GetEncoding("UTF-8"));

                xmlStr += "<?xml version=\"1.0\" ?>\r\n";
                xmlStr += "<urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\">\r\n";
                xmlStr += "<url>\r\n";
                xmlStr += "<loc>" + url + "</loc>\r\n";
                xmlStr += "<priority>1.0</priority>\r\n";
                // Every lastmod is the current UTC time rather than a row's date, in the form
                // yyyy-MM-dd'T'HH:mm:ss+00:00, and the date and time parts come from two separate
                // UtcNow reads.
                xmlStr += "<lastmod>" + System.DateTime.UtcNow.ToString("yyyy-MM-dd") + "T" + System.DateTime.UtcNow.ToString("HH:mm:ss") + "+00:00</lastmod>\r\n";
                xmlStr += "<changefreq>Always</changefreq>\r\n";
                xmlStr += "</url>\r\n";
                #region // 生成新闻
                // Each section repeats the same url block. The priorities are 1.0 for the home
                // page, 0.6 for articles, resumes and WillJob rows, and 0.8 for companies and job
                // postings.
                dt = DbHelper.ExecuteTable(CommandType.Text, "select top " + topCount + " * from article_content order by addtime desc");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    xmlStr += "<url>\r\n";
                    xmlStr += "<loc>" + url + "/LookNews/Article-" + dt.Rows[i]["id"].ToString() + ".html</loc>\r\n";
                    xmlStr += "<lastmod>" + System.DateTime.UtcNow.ToString("yyyy-MM-dd") + "T" + System.DateTime.UtcNow.ToString("HH:mm:ss") + "+00:00</lastmod>\r\n";
                    xmlStr += "<priority>0.6</priority>\r\n";
                    xmlStr += "<changefreq>Always</changefreq>\r\n";
                    xmlStr += "</url>\r\n";
                }
                #endregion

                #region // 生成企业
                dt = DbHelper.ExecuteTable(CommandType.Text, "select top " + topCount + " * from Company_Basemeans order by id desc");
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    xmlStr += "<url>\r\n";
                    // SecurityElement.Escape turns XML-special characters in the name, such as &
                    // and <, into entities so the file stays well-formed; numeric ids are inserted
                    // as they are.
                    xmlStr += "<loc>" + url + "/Company_Lookzl/pn-" + System.Security.SecurityElement.Escape(dt.Rows[j]["pname"].ToString()) + ".html</loc>\r\n";
                    xmlStr += "<lastmod>" + System.DateTime.UtcNow.ToString("yyyy-MM-dd") + "T" + System.DateTime.UtcNow.ToString("HH:mm:ss") + "+00:00</lastmod>\r\n";
                    xmlStr += "<priority>0.8</priority>\r\n";
                    xmlStr += "<changefreq>Always</changefreq>\r\n";
                    xmlStr += "</url>\r\n";
                }
                #endregion

                #region // 生成职位
                dt = DbHelper.ExecuteTable(CommandType.Text, "select top " + topCount + " * from invite_info order by addtime desc");
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    xmlStr += "<url>\r\n";
                    // Job links combine the escaped company name with the posting id.
                    xmlStr += "<loc>" + url + "/Company_Lookzl2/pn-" + System.Security.SecurityElement.Escape(dt.Rows[m]["qyname"].ToString()) + "-id-" + dt.Rows[m]["id"].ToString() + ".html</loc>\r\n";
                    xmlStr += "<lastmod>" + System.DateTime.UtcNow.ToString("yyyy-MM-dd") + "T" + System.DateTime.UtcNow.ToString("HH:mm:ss") + "+00:00</lastmod>\r\n";
                    xmlStr += "<priority>0.8</priority>\r\n";
                    xmlStr += "<changefreq>Always</changefreq>\r\n";
                    xmlStr += "</url>\r\n";
                }
                #endregion

                #region // 生成简历 
                dt = DbHelper.ExecuteTable(CommandType.Text, "select top " + topCount + " * from Person_Basemeans order by addtime desc");
                for (int jj = 0; jj < dt.Rows.Count; jj++)
                {
                    xmlStr += "<url>\r\n";
                    xmlStr += "<loc>" + url + "/Person_LookAll/id-" + dt.Rows[jj]["id"].ToString() + ".html</loc>\r\n";
                    xmlStr += "<lastmod>" + System.DateTime.UtcNow.ToString("yyyy-MM-dd") + "T" + System.DateTime.UtcNow.ToString("HH:mm:ss") + "+00:00</lastmod>\r\n";
                    xmlStr += "<priority>0.6</priority>\r\n";
                    xmlStr += "<changefreq>Always</changefreq>\r\n";
                    xmlStr += "</url>\r\n";
                }
                #endregion


                #region // 生成兼职
                // Unlike the other queries, this one orders by addtime ascending, so it takes the
                // oldest rows. It links them under the same Person_LookAll path as resumes.
                dt = DbHelper.ExecuteTable(CommandType.Text, "select top " + topCount + " * from WillJob order by addtime");
                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    xmlStr += "<url>\r\n";
                    xmlStr += "<loc>" + url + "/Person_LookAll/id-" + dt.Rows[k]["id"].ToString() + ".html</loc>\r\n";
                    xmlStr += "<lastmod>" + System.DateTime.UtcNow.ToString("yyyy-MM-dd") + "T" + System.DateTime.UtcNow.ToString("HH:mm:ss") + "+00:00</lastmod>\r\n";
                    xmlStr += "<priority>0.6</priority>\r\n";
                    xmlStr += "<changefreq>Always</changefreq>\r\n";
                    xmlStr += "</url>\r\n";
                }
                #endregion

                xmlStr += "</urlset>";
                // 写入文件
                sw.WriteLine(xmlStr);
                JsWindows("生成完成", "");
            }
            catch (Exception ex)
            {
                // Rethrown as a new Exception that carries only the message, so the original
                // exception type and stack trace are not passed on.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Runs after success or failure; if the StreamWriter constructor itself failed, sw
                // is still null and there is nothing to close.
                if (sw != null)
                {
                    sw.Flush();
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Removes markup in a fixed order: whole tags, then stray &lt; and &gt;, then &amp;nbsp;,
        /// then &amp; and ;. &amp;nbsp; must go before &amp; and ;, or "nbsp" would be left behind:
        /// "&lt;b&gt;A&amp;nbsp;B&lt;/b&gt;;" becomes "A&amp;nbsp;B;", then "AB;", then "AB".
        /// </summary>
        private string returnValue(string _str)
        {
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"<[^>]*>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(@"<", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reg2 = new System.Text.RegularExpressions.Regex(@">", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reg3 = new System.Text.RegularExpressions.Regex("&nbsp;", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reg4 = new System.Text.RegularExpressions.Regex("&", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reg5 = new System.Text.RegularExpressions.Regex(";", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            //将所有标签,&nbsp; ,<,> ,&,分号，转换成空
            
            _str = reg.Replace(_str, "");
            _str = reg1.Replace(_str, "");
            _str = reg2.Replace(_str, "");
            _str = reg3.Replace(_str, "");
            _str = reg4.Replace(_str, "");
            _str = reg5.Replace(_str, "");

            return _str;
        }
    }
}
