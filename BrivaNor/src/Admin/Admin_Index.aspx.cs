/*
 * Runs the admin login page. Every load first calls SignOut, then takes one of three paths. If the
 * PwdFalseTime cookie shows three or more failures, it shows a lockout message. If no AdminName
 * was posted, it tries automatic login from the AdminUser cookie. Otherwise it checks the posted
 * name, password and validation code. Failed attempts are counted across requests in two cookies,
 * PwdFalseTime (values count and time) and AdminFalseUserName, which both expire one day after the
 * last failure written.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web.SessionState;
using HHLimit;
using ClassLibrary1;
using BrivaNor.Code;

using BrivaNor.BLL.Company;
using BrivaNor.BLL.System;

namespace BrivaNor.Admin
{
    public partial class Admin_Index : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            HH hh = new HH();
            // Captured before SignOut. It is the redirect target after a successful posted login;
            // it stays null when the browser sent no referrer.
            string fromurl = Request.UrlReferrer == null ? null : Request.UrlReferrer.ToString();
            this.SignOut();
            // Convert.ToInt32 turns a missing count into 0, so a cookie without count never locks;
            // a non-numeric count throws FormatException.
            if (Request.Cookies["PwdFalseTime"] != null && Convert.ToInt32(Request.Cookies["PwdFalseTime"]["count"]) >= 3)//先判断cookies内是否登陆失败三次
            {
                // Both outcomes show the same message with the "back" action, so the block ends
                // only when the PwdFalseTime cookie expires.
                if (DateTime.Now.ToString("yyyyMMdd") == Request.Cookies["PwdFalseTime"].Values["time"])
                {
                    JsWindows("您已经连续登录三次登录失败,24小时内将无法登录系统,请稍后重试或与管理员联系", "back");
                }
                else JsWindows("您已经连续登录三次登录失败,24小时内将无法登录系统,请稍后重试或与管理员联系", "back");
            }
            else
            {
                // No posted form means a plain page view, or an automatic login when IsAdmin
                // allows it.
                if (Request.Form["AdminName"] == null)
                {
                    
                    // The cookie password is URL-decoded and passed to the two-argument Login as
                    // it is, with no hashing and no IP.
                    if (BrivaNor.BLL.Admin.Account.IsAdmin())//自动登陆（AdminUser的key须与帐号相符）
                    {
                        manageIP.Visible = false;
                        manageIP2.Visible = false;
                        string user = Request.Cookies["AdminUser"].Values["name"];
                        string pwd = Server.UrlDecode(Request.Cookies["AdminUser"].Values["pwd"]);

                        int result=new BrivaNor.BLL.System.AdminLoginBll().Login(user, pwd);
                        // On success the target is the "fromurl" request value if present,
                        // otherwise main.aspx.
                        if (result == (int)Model.System.Admin.Enums.Result.Success)
                        {

                            if (Request["fromurl"] != null)
                                Response.Redirect(Request["fromurl"]);
                            else Response.Redirect("main.aspx");
                        }
                        else if (result == (int)Model.System.Admin.Enums.Result.NoExist)
                        {
                            // Setting Expires one day in the past makes the browser drop
                            // AdminUser, so the failed automatic login is not retried on the
                            // reload to RawUrl.
                            Response.Cookies["AdminUser"].Expires = DateTime.Now.AddDays(-1);
                            JsWindows("自动登录失败,原因:帐户不存在,请从新登录", Request.RawUrl);
                        }
                        else if (result == (int)Model.System.Admin.Enums.Result.Locked)
                        {
                            Response.Cookies["AdminUser"].Expires = DateTime.Now.AddDays(-1);
                            JsWindows("自动登录失败,原因:帐户被锁定,请从新登录", Request.RawUrl);
                        }
                        else if (result == (int)Model.System.Admin.Enums.Result.WrongPassword)
                        {
                            Response.Cookies["AdminUser"].Expires = DateTime.Now.AddDays(-1);
                            JsWindows("自动登录失败,原因:密码错误,请从新登录", Request.RawUrl);
                        }
                        else
                        {
                            Response.Cookies["AdminUser"].Expires = DateTime.Now.AddDays(-1);
                            JsWindows("登录出现失败请重试", Request.RawUrl);
                        }
                    }
                }
                else
                {
                    string validateCode = Request["validate"];//验证码
                    string adname = q("AdminName");//账号
                    // The posted password is hashed twice with md5 before the three-argument
                    // Login, which also receives the client IP.
                    string pwdadimin = md5(md5(q("AdminPassWord")));//密码               
                    string ip = ClassLibrary1.Common.UserInfo.GetIP();//获取IP地址   
                    // Login runs before the validation code is tested, so it is called even when
                    // the code is wrong.
                    int result = new BrivaNor.BLL.System.AdminLoginBll().Login(adname, pwdadimin, ip);
 
                    // Both the validation code test and a Success result are needed; either
                    // failure falls into the error branch.
                    if (
                        (new ValidateCode().Test(Request.Cookies["AdminLoginCode"], validateCode))
                         && result== (int)Model.System.Admin.Enums.Result.Success
                        )
                    {
                        // A successful login removes the failure counter.
                        if (Request.Cookies["PwdFalseTime"] != null)
                        {
                            Response.Cookies["PwdFalseTime"].Expires = DateTime.Now.AddDays(-1);//通过验证后清除不使用的COOKIES
                        }
                        casAddressID = new Model.System.Admin.Info().addressID;//显示页面时用
                        // The second argument true ends the response after the redirect.
                        if (!string.IsNullOrEmpty(fromurl))
                        {
                            Response.Redirect(fromurl, true);
                        }
                        else
                        {
                            Response.Redirect("main.aspx", true);
                        }
                    }
                    else
                    {
                        // On any failure the auto-login and validation-code cookies are expired,
                        // so neither is reused.
                        if (Request.Cookies["AdminUser"] != null)
                        {
                            Response.Cookies["AdminUser"].Expires = DateTime.Now.AddDays(-1);
                        }
                        if (Request.Cookies["AdminLoginCode"] != null)
                        {
                            Response.Cookies["AdminLoginCode"].Expires = DateTime.Now.AddDays(-1);
                        }
                        
                        //==============================================显示错误信息，判断登录是否正常
                        if (Request.Cookies["PwdFalseTime"] != null)
                        {
                            // The counter only grows when the same account name failed last time;
                            // a different name leaves both cookies unchanged.
                            if (Request.Cookies["AdminFalseUserName"] != null && adname == Request.Cookies["AdminFalseUserName"].Value)
                            {
                                // A count above 17 expires both cookies, which resets the counter
                                // to nothing.
                                if (Convert.ToInt32(Request.Cookies["PwdFalseTime"]["count"]) > 17)
                                {
                                    Response.Cookies["PwdFalseTime"].Expires = DateTime.Now.AddDays(-1);
                                    Response.Cookies["AdminFalseUserName"].Expires = DateTime.Now.AddDays(-1);//登录错误记录
                                }
                                else
                                {
                                    // Example: count 2 becomes 3 and the expiry moves one day
                                    // ahead, so the next load stops at the lockout check above.
                                    int i = Convert.ToInt32(Request.Cookies["PwdFalseTime"]["count"]) + 1;
                                    Response.Cookies["PwdFalseTime"]["count"] = i.ToString();
                                    Response.Cookies["PwdFalseTime"].Expires = DateTime.Now.AddDays(1);

                                    Response.Cookies["AdminFalseUserName"].Value = adname;
                                    Response.Cookies["AdminFalseUserName"].Expires = DateTime.Now.AddDays(1);
                                }
                            }
                        }
                        else
                        {
                            // First failure: stores today as yyyyMMdd, sets count to 1, and
                            // records the name for the same-name check.
                            Response.Cookies["PwdFalseTime"]["time"] = DateTime.Now.ToString("yyyyMMdd");
                            Response.Cookies["PwdFalseTime"]["count"] = "1";
                            Response.Cookies["PwdFalseTime"].Expires = DateTime.Now.AddDays(1);

                            Response.Cookies["AdminFalseUserName"].Value = adname;
                            Response.Cookies["AdminFalseUserName"].Expires = DateTime.Now.AddDays(1);
                        }
                        string str = "";
                        // A validation-code failure takes precedence over the login result; an
                        // unlisted result leaves the message empty.
                        if (!new ValidateCode().Test(Request.Cookies["AdminLoginCode"], validateCode))
                        {
                            str = "验证码错误或已失效";
                        }
                        else if (result != (int)Model.System.Admin.Enums.Result.Success)
                        {
                            if (result == (int)Model.System.Admin.Enums.Result.NoExist)
                                str = "帐户不存在";
                            if (result == (int)Model.System.Admin.Enums.Result.Locked)
                                str = "帐户被锁定";
                            if (result == (int)Model.System.Admin.Enums.Result.WrongPassword)
                                str = "密码错误";
                            if (result == (int)Model.System.Admin.Enums.Result.YouCanNotLoginFromThisIP)
                                str = "你不能从这个IP登录后台";
                        }

                        // Shows the message, then reloads the same URL.
                        JsWindows(str, Request.RawUrl);
                    }
                }
            } 
        }
    }
}
