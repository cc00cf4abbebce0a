/*
 * Phone-number sign-up carried out over several requests, chosen by the c1.q("action") value, each
 * answering through c1.JsonWrite with 0 or -1. First, sendYZM checks that the number is free,
 * passes it to SMS.sendSMS, and keeps the code and number in session and the number in a one-hour
 * newPerson cookie. Next, yzm compares a posted code with the session copy and marks that number
 * as verified. Finally, phoneReg accepts only the verified number, writes the login and base
 * profile records, and sets a year-long sign-in cookie. A plain first load needs the session
 * password and the cookie number; without them it redirects to the home page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using BrivaNor.Code;
using BrivaNor.UC.Common;
using BrivaNor.Model.Dictionary;
using BrivaNor.BLL.Person;

using BrivaNor.BLL.CommonFunction.Safe;
using BrivaNor.BLL.CommonFunction.WebPage;
using Newtonsoft.Json;
using LitJson;
namespace BrivaNor.Person.Register
{
    public partial class Register : System.Web.UI.Page
    {
        public string p;
        public string m = null;
        Class1 c1 = new Class1();

        protected void Page_Load(object sender, EventArgs e)
        {
            //如果是发送验证码过来的
            if (c1.q("action") == "phoneReg")
            {
                string username = c1.F("username");
                string pwd = c1.md5(c1.F("pwd"));

                // Registration goes ahead only for the exact number stored by a successful yzm
                // check. A number that was never verified, or one that differs from the verified
                // one, is refused.
                if (Session["yzmMobile_ok"] == null || username != Session["yzmMobile_ok"] as string)
                {
                    c1.JsonWrite(-1, "手机验证码不对或者已经过期");
                    return;
                }

                // The number doubles as the username, so an already registered number is rejected
                // before any record is written.
                if (BrivaNor.DAL.Person.Account.isPhoneExist(username))
                {
                    c1.JsonWrite(-1, "该手机号已被注册，换个呗。");
                    return;
                }

                // The login record is written first, then the base profile with PName and Mobile
                // both set to the number. Both the registration and login times use the current
                // server time.
                Person_Login personL = new Person_Login();
                personL.username = username;
                personL.userpwd = pwd;
                personL.regtime = DateTime.Now;
                personL.LoginTime = DateTime.Now;
                personL.Add();

                Person_Basemeans basemeans = new Person_Basemeans();
                basemeans.PName = username;
                basemeans.Mobile = username;
                basemeans.Add();

                //cookie
                HttpCookie cookie = new HttpCookie(BrivaNor.BLL.Person.Config.SigInCookieName);
                // The name value is URL-encoded, passed through FormatStr and lowercased. The key
                // value comes from Cookie.FormatCookie for the same number.
                cookie["name"] = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Server.UrlEncode(username)).ToLower();
                cookie["key"] = BrivaNor.BLL.CommonFunction.Safe.Cookie.FormatCookie(username);

                cookie.Expires = DateTime.Now.AddDays(365);
                Response.Cookies.Add(cookie);

                c1.JsonWrite(0, "reg success");
            }

            if (!IsPostBack)
            {
                //如果是发送验证码过来的
                if (c1.q("action") == "sendYZM")
                {
                    string username = c1.F("user_login");
                    string pwd = c1.F("user_pwd");

                    if (username == "" || pwd == "")
                    {
                        c1.JsonWrite(-1, "手机和密码都要填写才能后续操作。");
                    }


                    
                    bool isExist = BrivaNor.DAL.Person.Account.isPhoneExist(username);
                    if (isExist)
                    {
                        c1.JsonWrite(-1, "该手机号已被注册，换个呗。");
                    }


                    // The reply is a JSON string parsed with LitJson, and its error_code decides
                    // which branch runs.
                    string res = BrivaNor.Code.SMS.sendSMS(username, 63219, "&#time#=10");


                    JsonData dd = JsonMapper.ToObject(res);

                    // ToJson renders a numeric 0 as the text "0", which is what this comparison
                    // checks for.
                    if (dd["error_code"].ToJson() == "0")
                    {
                        HttpCookie cookie = new HttpCookie("newPerson");
                        cookie["mobile"] = username;
                        Session["newPersonPwd"] = pwd;
                        // The code is read from the yzm cookie already on the outgoing response.
                        // The Remove call below takes that cookie off the response, so only the
                        // session copy remains.
                        Session["yzm"] = Response.Cookies["yzm"].Value;//验证码留在服务端核对，不交给客户端
                        // yzmMobile records the number the code was sent to. The yzm step copies
                        // it to yzmMobile_ok only after a matching code.
                        Session["yzmMobile"] = username;
                        Response.Cookies.Remove("yzm");
                        cookie.Expires = DateTime.Now.AddHours(1);
                        Response.Cookies.Add(cookie);

                        c1.JsonWrite(0, "短信已发送");
                    }
                    else
                    {
                        // On failure, the reply's reason text is returned as the message.
                        c1.JsonWrite(-1, dd["reason"].ToString());
                    }

                }


                //验证验证码
                if (c1.q("action") == "yzm")
                {
                    // Without a sent code in session, every attempt fails with the same
                    // wrong-or-expired message.
                    if (Session["yzm"] == null)
                    {
                        c1.JsonWrite(-1, "手机验证码不对或者已经过期");
                        return;
                    }

                    string yzmVal = c1.F("yzmval");

                    // The posted code must equal the session string exactly, and only then is the
                    // number promoted to verified.
                    if (yzmVal == Session["yzm"] as string)
                    {
                        Session["yzmMobile_ok"] = Session["yzmMobile"];//核对过的手机号，注册只认此号
                        c1.JsonWrite(0, "success");
                    }
                    else
                    {
                        c1.JsonWrite(-1, "手机验证码不对或者已经过期");
                    }
                }



                
                try
                {
                    // Field p takes the password that sendYZM kept in session; the number shown
                    // comes from the newPerson cookie.
                    this.p = Session["newPersonPwd"] as string;

                    this.phone.Text = Request.Cookies["newPerson"]["mobile"];

                    if (string.IsNullOrEmpty(this.p))
                    {
                        Response.Redirect("/index.aspx");
                    }
                }
                catch
                {
                    // When the newPerson cookie is absent, Request.Cookies returns null and
                    // reading mobile from it throws. This catch turns that exception into the same
                    // redirect.
                    Response.Redirect("/index.aspx");
                }
;
            }

        }
       


    }
}
