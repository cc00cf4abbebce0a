/*
 * Renders the shared sidebar sign-in box, with separate person and company forms, or a greeting
 * when either kind of user is signed in. On the first request it puts prompt text into all four
 * boxes and picks the panel. On every request it reads the contact phone and refreshes the
 * returnurl entry in Session. Page_Load runs before the click handlers, so a handler reads the
 * value stored during the same request and, after a successful sign-in, redirects there or to that
 * account type's default page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassLibrary1;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Net.Mail;
using BrivaNor.BLL.Ctrls;
using System.Drawing.Imaging;
using System.Web.SessionState;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.Config;
using BrivaNor.BLL.Person;


namespace BrivaNor.UC.Account
{
    public partial class SideLogin : System.Web.UI.UserControl
    {
        public string phone = "";
        /// <summary>
        /// Prompt texts shared by the focus scripts and the sign-in checks; a box that still holds
        /// its prompt counts as empty.
        /// </summary>
        public string default_uid_text = "输入用户名";
        public string default_psw_text = "输入密码";
        public string default_code_text = "输入验证码";

       
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!this.Page.IsPostBack)
            {
                t_login_p_uid_person.Text = default_uid_text;
                t_login_p_psw_person.Text = default_psw_text;

                // Focus clears a box holding exactly the prompt, and blur puts the prompt back
                // into an empty box; all four boxes use the same scheme.
                t_login_p_uid_person.Attributes.Add("onblur", "if(this.value=='') this.value='" + default_uid_text + "';");
                t_login_p_uid_person.Attributes.Add("onfocus", "if(this.value=='" + default_uid_text + "') this.value='';");

                t_login_p_psw_person.Attributes.Add("onblur", "if(this.value=='') this.value='" + default_psw_text + "';");
                t_login_p_psw_person.Attributes.Add("onfocus", "if(this.value=='" + default_psw_text + "') this.value='';");



                t_login_p_uid_company.Text = default_uid_text;
                t_login_p_psw_company.Text = default_psw_text;

                t_login_p_uid_company.Attributes.Add("onblur", "if(this.value=='') this.value='" + default_uid_text + "';");
                t_login_p_uid_company.Attributes.Add("onfocus", "if(this.value=='" + default_uid_text + "') this.value='';");

                t_login_p_psw_company.Attributes.Add("onblur", "if(this.value=='') this.value='" + default_psw_text + "';");
                t_login_p_psw_company.Attributes.Add("onfocus", "if(this.value=='" + default_psw_text + "') this.value='';");


                FillLoginData();

            }

            UIConfig ui = new UIConfig();
            phone = ui.Phone;          

            //将returnurl存到session
            if (!string.IsNullOrEmpty(Request["returnurl"]))
            {
                string lowerUrl = Request.Url.ToString();
                // Takes the raw text after the first returnurl= in the full URL, matched without
                // regard to case; 10 is the length of returnurl=. Everything to the end of the URL
                // is kept and then decoded; for example, returnurl=%2Fa%2Fb.aspx gives /a/b.aspx.
                string returnUrl = Server.UrlDecode(lowerUrl.Substring(lowerUrl.IndexOf("returnurl=", StringComparison.OrdinalIgnoreCase) + 10));
                // Only a URL that passes IsLocalUrl is kept; anything else stores null, which
                // sends a successful sign-in to the default page.
                Session["returnurl"] = IsLocalUrl(returnUrl) ? returnUrl : null;
            }
            else
            {
                // Cleared on requests without returnurl, so a value from an earlier page does not
                // carry over into a later sign-in.
                Session["returnurl"] = null;
            }
        }


        /// <summary>
        /// Accepts relative URLs and absolute http or https URLs whose host equals the current
        /// request's host, ignoring case; everything else returns false.
        /// </summary>
        private bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return false;
            // Rejects the protocol-relative forms first, because browsers read a leading // or a
            // backslash form as a reference to another host.
            if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\")) return false;
            Uri absolute;
            if (Uri.TryCreate(url, UriKind.Absolute, out absolute))
            {
                // For example, https on the same host passes, while ftp on any host, or http on
                // another host, fails.
                return (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps)
                    && string.Equals(absolute.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
            }
            // Strings that are not absolute reach this line and are accepted when they parse as
            // relative, such as /Company/Default.aspx.
            return Uri.IsWellFormedUriString(url, UriKind.Relative) || Uri.TryCreate(url, UriKind.Relative, out absolute);
        }

        #region 登录
        /// <summary>
        /// 填充已登录的数据
        /// </summary>
        private void FillLoginData()
        {
            Class1 dt = new Class1();
            // All three panels start hidden, and exactly one is shown below.
            Panel_login.Visible = false;
            Panel_logined_company.Visible = false;
            Panel_logined_person.Visible = false;
           
            // A person sign-in is checked first, so when both a person and a company are signed
            // in, the person panel wins.
            if (BLL.Person.Account.IsLogin()) //个人用户登录
            {
                string loginname = BLL.Person.Account.GetCurrentUserUsername();
                // Doubles each single quote so the name stays inside the quoted SQL literals (o'k
                // becomes o''k); a null name becomes empty.
                string safeLoginname = (loginname ?? "").Replace("'", "''");

                // Returns realname plus two counts from correlated subqueries for the matching
                // pname; top 1 caps the result at one row.
                string login_sql = "select top 1 realname, "
                                + "(select count(*) from Soldaria where LoginName_gr='" + safeLoginname + "') as resume_look_count,"
                                + "(select count(id) from Person_YPmanage where PersonSessName='" + safeLoginname + "' and whosend='Person') as post_resume_count "
                                + "from [Person_Basemeans] where pname='" + safeLoginname + "';";   //查询简历浏览数、职位申请数

                DataTable dt_login = dt.GetDataSet(login_sql).Tables[0];
                // With no matching row the greeting label is left untouched, but the person panel
                // is still shown.
                if (dt_login.Rows.Count == 1)
                {
                    DataRow dr_login = dt_login.Rows[0];

                    string realname = dr_login["realname"].ToString();
                    if (realname == "")
                    {
                        l_person_name.Text = "你好，" + loginname + "！";
                    }
                    else
                    {
                        // The real name is HTML-encoded before it goes into the label.
                        l_person_name.Text = "你好，" + Server.HtmlEncode(realname) + "！";
                    }
                }
                Panel_logined_person.Visible = true;

            }
            else if (BLL.Company.Account.IsLogin())
            {
                string loginname = BLL.Company.Account.GetCurrentUserUsername();
                string cpname = BLL.Company.Account.GetCompanyNameByUsername(loginname);

                // A non-empty company name replaces the login name in both the greeting and the
                // tooltip.
                if (cpname == "")
                {
                    l_username_company.Text = "你好，" + loginname + "！";
                    l_username_company.ToolTip = loginname;
                }
                else
                {
                    l_username_company.Text = "你好，" + cpname + "！";
                    l_username_company.ToolTip = cpname;
                }
                Panel_logined_company.Visible = true;
            }
            else //匿名用户登录
            {
                Panel_login.Visible = true;
            }
        }


        protected void btn_person_signin_Click(object sender, ImageClickEventArgs e)
        {
            string login_uid = t_login_p_uid_person.Text.Trim();
            string login_psw = t_login_p_psw_person.Text.Trim();

            

            // A box that still holds its prompt counts as empty, and the prompt becomes the alert
            // text; the password is checked only after the user name passes.
            if (login_uid == default_uid_text || login_uid == "")
            {
                Js.RichJsWindows(this, default_uid_text);
                return;
            }
            if (login_psw == default_psw_text || login_psw == "")
            {
                Js.RichJsWindows(this, default_psw_text);
                return;
            }

            

            string errmsg = "";
            // errmsg comes back by ref and is what the alert shows when Signin returns false; the
            // checkbox is passed as the remember-me flag.
            bool b_login_success = BLL.Person.Account.Signin(login_uid, login_psw, cb_person_remember.Checked, ref errmsg);
           
            if (b_login_success)
            {
                // Page_Load set or cleared this entry earlier in the same request, so any value
                // here has already passed IsLocalUrl.
                if (Session["returnurl"] == null)
                {
                    Response.Redirect("/Person/Default.aspx");
                }
                else
                {
                    Response.Redirect(Session["returnurl"].ToString());
                }
            }
            else
            {
                Js.RichJsWindows(this, errmsg);
            }
        }


        protected void btn_company_signin_Click(object sender, ImageClickEventArgs e)
        {
            

            string login_uid = t_login_p_uid_company.Text.Trim();
            string login_psw = t_login_p_psw_company.Text.Trim();

            if (login_uid == default_uid_text || login_uid == "")
            {
                Js.RichJsWindows(this, default_uid_text);
                return;
            }
            if (login_psw == default_psw_text || login_psw == "")
            {
                Js.RichJsWindows(this, default_psw_text);
                return;
            }

     

            string errmsg = "";
            // Same flow as the person form, but against company accounts and the company default
            // page.
            bool b_login_success = BLL.Company.Account.Signin(login_uid, login_psw, cb_company_remember.Checked, ref errmsg);
            if (b_login_success)
            {
                if (Session["returnurl"] == null)
                {
                    Response.Redirect("/Company/Default.aspx");
                }
                else
                {
                    Response.Redirect(Session["returnurl"].ToString());
                }
            }
            else
            {
                Js.RichJsWindows(this, errmsg);
            }
        }
        #endregion

       
    }
}
