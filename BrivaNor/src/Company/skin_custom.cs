/*
 * Keeps one custom template row per company in Company_Skin, found by a Title made from the qyUser
 * cookie name plus a fixed suffix. On the first request the page inserts that row with a timestamp
 * id if it is missing, or loads its TemplateFloder text into Article_Text. Saving trims the text,
 * rejects it when it holds a closing head or html tag, passes it through Format and updates the
 * same row. When HHLimit.Command.s_copyright() contains the checked marker, saving stops once the
 * table has 20 or more rows.
 */
namespace BrivaNor.Company
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    
    
    public class Skin_Custom : Class1
    {
        
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected BrivaNor.ascx_PageTop2 PageTop2;

        protected LeftDH LeftPage;

        protected System.Web.UI.HtmlControls.HtmlTextArea Article_Text;
        
        protected System.Web.UI.WebControls.Button Button1;
        
        protected BrivaNor.ascx_PageFooter PageFooter;
        
        /// <summary>
        /// Set from the cookie on every request, postbacks included, so Page_Load and Button1_Click
        /// build the same Title.
        /// </summary>
        public string names;
        
        public string FlvSize;
        
        /// <summary>
        /// Starts as a yyyyMMddHHmmss timestamp, a 14-digit string used as the id of a newly
        /// inserted row, and is replaced by the stored Company_Skin_ID when the row already exists.
        /// </summary>
        public string _ID;

        private SqlDataReader drUser; 
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            MyqyLogin();
            this.names = Request.Cookies["qyUser"]["name"];
            if (!IsPostBack)
            {
                BrivaNor.BLL.Config.SizeConfig MyFlvSize1 = new BrivaNor.BLL.Config.SizeConfig();
                _ID = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                FlvSize = MyFlvSize1.C_Flv;
                using (drUser = MyDataReader("select * from  Company_Skin where Title = '" + EscapeSql(names) + "的自定义模板'"))
                {
                    if (drUser.Read() == false)
                    {
                        string sql1;
                        sql1 = "insert into Company_Skin (Company_Skin_ID,Title) values ('" + _ID + "','" + EscapeSql(names) + "的自定义模板')";

                        MysqlExecute(sql1);
                    }
                    else
                    {
                        _ID = drUser["Company_Skin_ID"].ToString();
                        // If the current textarea value contains the /CompanyHome/Template/ path,
                        // the editor is emptied. Otherwise the stored TemplateFloder text replaces
                        // it.
                        if (!(this.Article_Text.Value.Contains("/CompanyHome/Template/")))
                        {
                            this.Article_Text.Value = drUser["TemplateFloder"].ToString();
                        }
                        else
                        {
                            this.Article_Text.Value = "";
                        }
                    }
                }
            }
        }
        
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            string txt1;
            txt1 = this.Article_Text.Value.Trim();
            // The limit is checked only in this branch, and the count covers every row of
            // Company_Skin, not just this company's.
            if (HHLimit.Command.s_copyright().Contains("未"))
            {
                System.Data.DataTable dbt1 = MyDataSet("select * from Company_Skin", "Count_SkinTable").Tables[0];
                if (dbt1.Rows.Count >= 20)
                {
                    JsWindows("企业模板定制容量已满，请通知网站管理员获取解决方案", "/About/AboutMe.aspx?Action=Contace");
                    return;
                }
            }
            // Both tags are matched in any letter case. A match writes nothing to the database and
            // only shows the message.
            if (((txt1.IndexOf("</head>", System.StringComparison.OrdinalIgnoreCase) >= 0) 
                        || (txt1.LastIndexOf("</html>", System.StringComparison.OrdinalIgnoreCase) >= 0)))
            {
                JsWindows("HTML不符合要求");
            }
            else
            {
                string sql;
                // Only the template text goes through Format; the name in the WHERE clause gets
                // quote doubling from EscapeSql.
                sql = ("update [Company_Skin] set [TemplateFloder]=\'" + this.Format(txt1) + ("\' where [Title] = \'" + 
                        (EscapeSql(this.names) + "的自定义模板\'")));
                this.MysqlExecute(sql);
                JsWindows("模板更新完成，请在模板中心启动新模板", "Skin.aspx");
            }
        }
        /// <summary>
        /// Rewrites template HTML in a fixed order. It drops CRLF pairs, then removes
        /// href-to-script spans and whole iframe and frameset blocks. Next it turns script tags
        /// into text and strips on-event attribute names. Finally it swaps the first letter of
        /// insert, select, update and delete for a full-width letter and turns every ASCII single
        /// quote into a curly quote.
        /// </summary>
        public string Format(string html)
        {
            // Only CRLF pairs are removed; a lone \n or \r stays in the text.
            html = html.Replace("\r\n", "");
            // [\s\S]* is greedy, so the match runs from the first " href=" to the last "script:"
            // in the whole text and removes everything between them.
            System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(" href *= *[\\s\\S]*script *:", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Also greedy: with two iframes, everything from the first <iframe to the last
            // </iframe> is removed, including the content between them.
            System.Text.RegularExpressions.Regex reg2 = new System.Text.RegularExpressions.Regex("<iframe[\\s\\S]+</iframe *>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reg3 = new System.Text.RegularExpressions.Regex("<frameset[\\s\\S]+</frameset *>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reg4 = new System.Text.RegularExpressions.Regex("insert", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reg5 = new System.Text.RegularExpressions.Regex("select", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reg6 = new System.Text.RegularExpressions.Regex("update", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reg7 = new System.Text.RegularExpressions.Regex("delete", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            html = reg1.Replace(html, "");
            html = reg2.Replace(html, "");
            html = reg3.Replace(html, "");
            // "<script>" becomes "&lt;script>" and "</SCRIPT>" becomes "&lt;/SCRIPT>"; $1 keeps
            // the original letter case.
            html = System.Text.RegularExpressions.Regex.Replace(html, "<(/?script)", "&lt;$1", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Keeps the preceding space, slash or quote and drops the handler name and =, so `
            // onclick="x()"` becomes ` "x()"`.
            html = System.Text.RegularExpressions.Regex.Replace(html, "([\\s/\"'])on\\w+\\s*=", "$1", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // The matches are case-insensitive and can fall inside words, so "SELECT" and
            // "selected" become "ｓelect" and "ｓelected". The rest of each keyword comes out lower
            // case.
            html = reg4.Replace(html, "ｉnsert");
            html = reg5.Replace(html, "ｓelect");
            html = reg6.Replace(html, "ｕpdate");
            html = reg7.Replace(html, "ｄelete");
            // After this step no ASCII single quote remains, which is what keeps the text valid
            // inside the quoted literal of the update.
            html = html.Replace("\'", "‘");
            return html;
        }
        
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("\'", "\'\'");
        }
    }
}
