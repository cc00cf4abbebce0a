/*
 * Gives administrators a page that runs any SQL text typed into TextBox1, plus a button that
 * issues DUMP TRANSACTION on the configured database. Page_Load attaches a browser confirm to that
 * button and sets the session name that both handlers check against code 34.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Code;
using System.Data.SqlClient;

namespace BrivaNor.Admin
{
    public class Admin_SQLText : Class1
    {
        string session;
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected TextBox TextBox1;
        protected Button Button1;
        protected Button del_log;
        protected Literal Literal1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // When the onclick script returns false the postback is cancelled, so the server
            // handler runs only after the user confirms.
            del_log.Attributes.Add("OnClick", "if (confirm('警告！此操作不可逆，不保证数据库的安全性，确认继续操作？')) { return true; } return false;");
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            if (CA.Exists_Purview(session, "33")) { NoPurview(); return; }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "34")) { NoPurview(); return; }
            // Empty text is skipped; any other text goes to MysqlExecute unchanged, and if it
            // fails, the exception message is shown in Literal1.
            if (TextBox1.Text != "")
            {
                try
                {
                    MysqlExecute(TextBox1.Text);
                    Literal1.Text = "操作成功，数据库内容已被修改！";
                }
                catch (Exception ex)
                {
                    Literal1.Text = "操作失败，请检查数据库操作命令是否正确，具体内容：" + ex.Message;
                }
            }
        }

        protected void del_log_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "34")) { NoPurview(); return; }
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["0745job"].ConnectionString;

            try
            {
                // Takes the text between "database=" and ";uid". For
                // "server=.;database=Jobs;uid=u", dbindex+9 skips the nine characters of
                // "database=" and the length stops just before ";uid", which gives "Jobs". The
                // keys must appear in this order; otherwise Substring may throw and the catch
                // reports it.
                var dbindex = connectionString.IndexOf("database=",StringComparison.OrdinalIgnoreCase);
                var uindex= connectionString.IndexOf(";uid", StringComparison.OrdinalIgnoreCase);
                
                connectionString = connectionString.Substring(dbindex+9, uindex-dbindex-9);
                JsWindows(connectionString);
                // The extracted name is bracketed as an identifier in the statement.
                MysqlExecute(@"DUMP TRANSACTION [" + connectionString + "] WITH NO_LOG ");
                
                Literal1.Text = "操作成功，数据库内容已被修改！";
            }
            catch (Exception ex)
            {
                Literal1.Text = "操作失败，请检查数据库操作命令是否正确，具体内容：" + ex.Message;
            }
        }
    }
}
