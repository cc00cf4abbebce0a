/*
 * Handles person registration and requests for an SMS verification code. A request with
 * action=sendYZM and a T_mobile value checks whether the number is already registered and sends a
 * code through Code.SMS. It answers with JSON through Class1.JsonWrite, code 0 for sent and -1
 * otherwise. The register button reads the optional "tgcookie" value and passes the trimmed
 * username, password and email, plus the mobile number, to Account.Register. Success goes to
 * CreateAccountSuccessfully.aspx, and failure shows the message Register returned.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;
using BrivaNor.Code;

namespace BrivaNor.Person.Register
{
    public class Default : System.Web.UI.Page
    {
        protected UC.Common.Nav Nav2;
        protected UC.Common.HotPosts HotPosts1;
        protected TextBox t_Username;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox t_Pwd;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox t_Pwd2;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected CompareValidator CompareValidator2;
        protected TextBox T_Email;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox T_mobile;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected ImageButton btn_register;

        /// <summary>
        /// Used here only to write the JSON replies of the sendYZM action.
        /// </summary>
        private Class1 c1 = new Class1();
        #region page event
        protected void Page_Load(object sender, EventArgs e)
        {
            // The send-code call reaches this page as an ordinary request and is recognised only
            // by the action query value. Other requests do no Page_Load work.
            if (Request.QueryString["action"]=="sendYZM")
            {
                // Request["T_mobile"] looks across the query string, the form and cookies, so the
                // number can arrive by GET or POST.
                if (!string.IsNullOrEmpty(Request["T_mobile"]))
                {
                    string phone = Request["T_mobile"];
                    if (Person_Class.existsMobiel(phone))
                    {
                        c1.JsonWrite(-1, "手机号码已经存在，不可重复注册");
                    }
                    // The second '|'-separated field of the "sitekey" application value is parsed
                    // as an int and passed to sendSMS. A missing value or a non-numeric field
                    // throws here.
                    string jsonstr = Code.SMS.sendSMS(phone, int.Parse(HttpContext.Current.Application["sitekey"].ToString().Split('|')[1]), "");

                    // The SMS reply is JSON. An error_code of 0 counts as sent, and any other code
                    // relays the reply's "reason" text to the caller.
                    LitJson.JsonData jd = LitJson.JsonMapper.ToObject(jsonstr);

                    if (int.Parse(jd["error_code"].ToString()) == 0)
                    {
                        c1.JsonWrite(0, "已发送验证到手机，请注意查收");

                    }
                    else
                    {
                        
                        c1.JsonWrite(-1, jd["reason"].ToString());
                    }
                }
                else
                {
                    c1.JsonWrite(-1, "手机号码空的怎么发送短信？");
                }
            }
        }
        #endregion
        #region register
        protected void btn_register_Click(object sender, ImageClickEventArgs e)
        {
            string flg = "";
            string tgCookieValue = null;


            // The cookie is optional; without it Register receives null.
            if (HttpContext.Current.Request.Cookies["tgcookie"] != null)
            {
                tgCookieValue = HttpContext.Current.Request.Cookies["tgcookie"].Value;
            }
            // Username, password and email are trimmed, but the mobile number is passed as typed.
            if (BLL.Person.Account.Register(t_Username.Text.Trim(), t_Pwd.Text.Trim(), T_Email.Text.Trim(),ref flg,tgCookieValue,T_mobile.Text))
            {
                Response.Redirect("CreateAccountSuccessfully.aspx");
            }
            else 
            {
                // flg holds the text Register wrote through ref, shown in a script alert.
                BLL.CommonFunction.WebPage.Js.JsWindows(flg);
            }
            
        }
        #endregion
    }
}
