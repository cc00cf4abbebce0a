/*
 * Admin page that edits one of the site's static text sections, each stored as a column of the
 * PageAbout table. Page_Load checks the admin login and permission, then maps the Action query
 * value to a column name and a page title on every request. On first load it fills the text area
 * from that column, and Button1_Click writes the edited text back to the same column.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Code;

namespace BrivaNor.Admin
{
    public partial class About : Class1 
    {

        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        // 用户 session，主要用来识别是谁正在操作，以便权限认证
        public string session;
        /// <summary>
        /// Column name with a space on each side, placed between the SQL keywords; " help " gives
        /// "select help from PageAbout".
        /// </summary>
        public string _wheresql;
        public string _title;

        private System.Data.SqlClient.SqlDataReader dr;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"];
            if (CA.Exists_Purview(session, "28")) { CA.NoPurview(); }    //操作权限
            // Also runs on postbacks, so the click handler sees the same column; a missing or
            // unknown Action falls back to AboutMe.
            switch (q("Action"))
            {
                case "AboutMe":
                    _wheresql = " AboutMe ";
                    _title = "关 于 我 们";
                    break;
                case "StateMent":
                    _wheresql = " StateMent ";
                    _title = "网 站 声 明";
                    break;
                case "Service":
                    _wheresql = " Service ";
                    _title = "服 务 中 心";
                    break;
                case "PageMap":
                    _wheresql = " PageMap ";
                    _title = "网 站 地 图";
                    break;
                case "Contace":
                    _wheresql = " Contace ";
                    _title = "联 系 我 们";
                    break;
                case "help":
                    _wheresql = " help ";
                    _title = "帮 助 中 心";
                    break;
                case "ADorMoney":
                    _wheresql = " ADorMoney ";
                   _title = "服务与收费";
                    break;
                default:
                    _wheresql = " AboutMe ";
                    _title = "关 于 我 们";
                    break;
            }

            if (!IsPostBack)
            {
                dr = MyDataReader("select" + _wheresql + "from PageAbout");
                // Only the first row is read; with no row the editor shows a prompt text instead.
                if (dr.Read())
                {
                    FreeTextBox1.Value = dr[0].ToString();
                }
                else
                {
                    FreeTextBox1.Value = "请输入信息";
                }
                dr.Close();
                dr.Dispose();
                // Stored on first load so the alert after saving returns to this page with the
                // same Action; Button1_Click reads it back.
                Session["url"] = Request.Url.ToString();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "30")) { CA.NoPurview(); }    //操作权限
            string bodytxt = MyFormatstr(FreeTextBox1.Value.Trim());
            // There is no WHERE clause, so the chosen column is set in every row of PageAbout.
            string cmdstr = "update PageAbout set" + _wheresql + "='" + bodytxt + "'";
            MysqlExecute(cmdstr);
            JsWindows("操作完成。", Session["url"].ToString());
        }
    }
}
