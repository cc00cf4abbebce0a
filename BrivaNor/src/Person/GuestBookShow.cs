/*
 * Lets a signed-in person post a reply to a company's guestbook. First load resolves the person's
 * realname and id from the User cookie, and the company's qyname from the pn query value, then
 * stores all four values in ViewState. Postbacks restore them from there, so Button1_Click gets
 * them without querying again. The click inserts one GuestBook row with a fixed pending status
 * text and the server time.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace BrivaNor.Person
{
    public class GuestBookShow : Class1
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected BrivaNor.Company.LeftDH LeftPage;
        protected HtmlInputText TextBox1;
        protected Button Button1;
        protected ascx_PageFooter PageFooter;

        /// <summary>
        /// Starts as the login name from the cookie, then becomes the person's id when a
        /// Person_Basemeans row exists; the stored row gets that id.
        /// </summary>
        private string s_User = "";
        private string _uname = "";
        private string _qyname = "";
        private string _CompanyName = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            MyUserLogin();
            if (!IsPostBack)
            {
                s_User = Request.Cookies["User"]["name"];
                using (System.Data.SqlClient.SqlDataReader dr = MyDataReader("select realname, id from Person_Basemeans where pname='" + SqlText(s_User) + "'"))
                {
                    if (dr.Read())
                    {
                        // The cast throws if realname is a database null.
                        _uname = (string)dr[0];
                        s_User = dr[1].ToString();
                    }
                }

                _qyname = q("pn");
                using (System.Data.SqlClient.SqlDataReader dr = MyDataReader("select qyname from Company_Basemeans where pname='" + SqlText(_qyname) + "'"))
                {
                    if (dr.Read())
                    {
                        _CompanyName = (string)dr[0];
                    }
                }
                // The fields are reset to empty strings on every request, so saving them here is
                // what lets the postback insert use real values.
                ViewState["s_User"] = s_User;
                ViewState["_uname"] = _uname;
                ViewState["_qyname"] = _qyname;
                ViewState["_CompanyName"] = _CompanyName;
            }
            else
            {
                s_User = (string)ViewState["s_User"];
                _uname = (string)ViewState["_uname"];
                _qyname = (string)ViewState["_qyname"];
                _CompanyName = (string)ViewState["_CompanyName"];
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string returnText = MyFormatstr(TextBox1.Value);
            // The insert is positional, so the value order must match the GuestBook column layout:
            // person id, name, message, status, company login, company name, time.
            MysqlExecute("insert into GuestBook values ('" + SqlText(s_User) + "','" + SqlText(_uname) + "','" + returnText + "','等待回复……','" + SqlText(_qyname) + "','" + SqlText(_CompanyName) + "',getdate())");
            JsWindows("回复成功", "GuestBook.aspx");
        }

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
