/*
 * Registers, signs in, signs out and looks up company accounts, changes their passwords, and
 * checks whether a company profile is complete. Sign-in state lives in one cookie named by
 * Config.SigInCookieName. Its "name" subkey holds the URL-encoded user name and its "key" subkey
 * holds CommonFunction.Safe.Cookie.FormatCookie of that name. SaveSignInStatus writes the cookie,
 * and GetCurrentUserUsername accepts it only when the two still match. Passwords are saved and
 * compared as the MD5 hash from FormsAuthentication.HashPasswordForStoringInConfigFile, and most
 * name arguments pass through StrEncode.FormatStr before reaching the DAL. Methods that touch
 * cookies, application settings or redirects read HttpContext.Current and need a live request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Security.Cryptography;
using ClassLibrary1;

namespace BrivaNor.BLL.Company
{
    /// <summary>
    /// 企业用户操作相关
    /// </summary>
    public class Account
    {
        /// <summary>
        /// Resolves the id to a user name first. A null or empty name means no such user, so it
        /// returns false without deleting; otherwise it deletes by name and returns true once that
        /// call completes without throwing.
        /// </summary>
        public static bool Delete(int UserID)
        {
            string username = GetUserNameByUserID(UserID);
            if (string.IsNullOrEmpty(username))
            {
                return false;
            }
            DAL.Company.Account.Delete(username);
            return true;
        }
        /// <summary>
        /// Returns true whenever DAL.Company.Account.Delete does not throw; it does not first check
        /// that the name exists.
        /// </summary>
        public static bool Delete(string UserName)
        {
            UserName = CommonFunction.Str.StrEncode.FormatStr(UserName);
            DAL.Company.Account.Delete(UserName);
            return true;
        }
        /// <summary>
        /// 用户注销
        /// </summary>
        public static void SignOut()
        {
            // Sends a cookie of the same name that expired 30 minutes ago, which makes the browser
            // discard the stored sign-in cookie. Only this company cookie is replaced.
            HttpCookie userCookie = new HttpCookie(Config.SigInCookieName);
            userCookie.Expires = DateTime.Now.AddMinutes(-30);
            HttpContext.Current.Response.Cookies.Add(userCookie);
        }
        /// <summary>
        /// Validates in a fixed order and stops at the first failure, putting its text in message
        /// and returning false: the IP check, then a name that strClass.IsChina flags or that is
        /// empty, then a name that already exists. On success it creates the account, credits the
        /// registration gold, mails when an e-mail is given, and signs the user in with a
        /// remembered cookie.
        /// </summary>
        public static bool userRegister(string UserName, string Password, string Phone, string CompanyName,string lxr, string Email, ref string message)
        {
            bool ok = false;
            //判断IP地址是否被禁
            string useriP = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            if (strClass.ReplaceIP(useriP))
            {
                message = "您已经被禁止注册";
            }
            else if (strClass.IsChina(UserName) || string.IsNullOrEmpty(UserName))
            {
                message = "用户名不能包含中文";
            }
            else if (IsUserExist(UserName))
            {
                message = "用户名已经存在！请更改用户名！";
            }
            else
            {
                // The name is trimmed before and after FormatStr; this form is what CreateAccount
                // stores and what the gold record is written against.
                string pname = CommonFunction.Str.StrEncode.FormatStr(UserName.Trim()).Trim();
                // The password is kept only as the MD5 hash string; Signin and ChangePassword hash
                // their input the same way before comparing.
                string pwd = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
                Email = CommonFunction.Str.StrEncode.FormatStr(Email);
                Model.Company.Account.Enums.IsPastStatus IsPast;
                // The value "是" in application setting PageisPast makes new accounts start as
                // NoPast, and any other value makes them Past. A missing entry makes ToString
                // throw.
                if (HttpContext.Current.Application["PageisPast"].ToString() == "是")//需要审核
                {
                    IsPast = Model.Company.Account.Enums.IsPastStatus.NoPast;
                }
                else
                {
                    IsPast = Model.Company.Account.Enums.IsPastStatus.Past;
                }
                // The limit handed to CreateAccount is read from UIConfig.puMaxZW at registration
                // time.
                Config.UIConfig co = new Config.UIConfig();
                string MaxUrgent = co.puMaxZW;
                DAL.Company.Account.CreateAccount(pname, pwd, Phone, Email, CompanyName, lxr, useriP, (int)IsPast, MaxUrgent);
                // Convert.ToInt32 turns a missing application entry into 0, so the gold record is
                // still written, with 0.
                int gold = Convert.ToInt32(HttpContext.Current.Application["PageAddgold"]);
                Money.AddCheckOutRecord(pname, gold, "新用户注册");
                if (!string.IsNullOrEmpty(Email))
                {
                    // Any exception while sending the mail is caught, so a mail failure does not
                    // stop the sign-in below or change the result.
                    try
                    {
                        HttpContext context = HttpContext.Current;
                        BrivaNor.BLL.Company.Email.Reg_SendEmail(CompanyName, UserName, Password, context.Application["PageTitle"], context.Application["PageUrl"], Email);
                    }
                    catch (Exception)
                    {
                    }
                }
                //记录登陆状态
                Signin(UserName.Trim(), Password, true, ref message);
                // ok is true even when the Signin call above fails; its failure text is then left
                // in message.
                ok = true;
            }
            return ok;
        }
        /// <summary>
        /// Registers with the e-mail address as the user name. Checks stop at the first failure, in
        /// this order: e-mail format, IP check, a flagged or empty name, existing user. Unlike
        /// userRegister it stores no phone, company or contact and sends the mail with an empty
        /// company name.
        /// </summary>
        public static bool Register(string Email, string Password, ref string message)
        {
            bool ok = false;
            //判断IP地址是否被禁
            string useriP = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            if (!CommonFunction.Str.RegexUtil.IsEmail(Email))
            {
                message = "Email格式不正确";
            }
            else if (strClass.ReplaceIP(useriP))
            {
                message = "您已经被禁止注册";
            }
            else if (strClass.IsChina(Email) || string.IsNullOrEmpty(Email))
            {
                message = "用户名不能包含中文";
            }
            else if (IsUserExist(Email))
            {
                message = "用户名已经存在！请更改用户名！";
            }
            else
            {                
                string UserName = CommonFunction.Str.StrEncode.FormatStr(Email.Trim()).Trim();
                string pwd = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
                string IsPast;
                // The approval flag is kept as text and passed to CreateAccount as 0 when
                // PageisPast is "是" and 1 otherwise.
                if (HttpContext.Current.Application["PageisPast"].ToString() == "是")//需要审核
                {
                    IsPast = "未审核";
                }
                else
                {
                    IsPast = "审核";
                }
                Config.UIConfig co = new Config.UIConfig();
                string MaxUrgent = co.puMaxZW;
                DAL.Company.Account.CreateAccount(UserName, pwd, useriP, IsPast == "审核" ? 1 : 0, MaxUrgent);
                int gold = Convert.ToInt32(HttpContext.Current.Application["PageAddgold"]);
                Money.AddCheckOutRecord(UserName, gold, "新用户注册");
                if (!string.IsNullOrEmpty(Email))
                {
                    try
                    {
                        HttpContext context = HttpContext.Current;
                        BrivaNor.BLL.Company.Email.Reg_SendEmail("", UserName, Password, context.Application["PageTitle"], context.Application["PageUrl"], Email);
                    }
                    catch (Exception)
                    {
                    }
                }
                // ok is set before signing in, so the result is true even if Signin puts a failure
                // text in message.
                ok = true;
                Signin(UserName, Password, true, ref message);
            }
            return ok;
        }
        /// <summary>
        /// 按指定用户名、问题、答案进行搜索用户
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Question"></param>
        /// <param name="Answer"></param>
        /// <returns></returns>
        public static bool IsUserExist(string UserName, string Question, string Answer)
        {
            // All three values go through FormatStr, the same form in which ChangePassword(int,
            // string, string, string) saves the question and answer.
            UserName = CommonFunction.Str.StrEncode.FormatStr(UserName);
            Question = CommonFunction.Str.StrEncode.FormatStr(Question);
            Answer = CommonFunction.Str.StrEncode.FormatStr(Answer);
            return DAL.Company.Account.UserExist(UserName, Question, Answer);
        }
        public static bool IsUserExist(string UserName)
        {
            UserName = CommonFunction.Str.StrEncode.FormatStr(UserName);
            return DAL.Company.Account.UserExist(UserName);
        }
        /// <summary>
        /// Checks in order that the user exists, that the stored answer equals the formatted
        /// answer, and that qypwd equals the MD5 of the old password. The first failed check sets
        /// error and returns false; only when all pass does the DAL update decide the result.
        /// </summary>
        public static bool ChangePassword(string pname, string answer, string newpassword, string oldpassword, ref string error)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            answer = CommonFunction.Str.StrEncode.FormatStr(answer);
            // Both passwords are hashed before any comparison because qypwd holds the hash written
            // at registration or by an earlier password change.
            newpassword = FormsAuthentication.HashPasswordForStoringInConfigFile(newpassword, "MD5");
            oldpassword = FormsAuthentication.HashPasswordForStoringInConfigFile(oldpassword, "MD5");
            DataTable dt = DAL.Company.Account.GetAccountDetails(pname);
            if (dt.Rows.Count == 0)
            {
                error = "用户不存在！";
            }
            else if (dt.Rows[0]["answer"].ToString() != answer)
            {
                error = "问题答案不正确！";
            }
            else if (dt.Rows[0]["qypwd"].ToString() != oldpassword)
            {
                error = "旧密码不正确！";
            }
            else
            {
                return DAL.Company.Account.ChangePassword(pname, newpassword);
            }
            return false;
        }
        /// <summary>
        /// Same as the overload above, but without the answer check.
        /// </summary>
        public static bool ChangePassword(string pname, string newpassword, string oldpassword, ref string error)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            newpassword = FormsAuthentication.HashPasswordForStoringInConfigFile(newpassword, "MD5");
            oldpassword = FormsAuthentication.HashPasswordForStoringInConfigFile(oldpassword, "MD5");
            DataTable dt = DAL.Company.Account.GetAccountDetails(pname);
            if (dt.Rows.Count == 0)
            {
                error = "用户不存在！";
            }
            else if (dt.Rows[0]["qypwd"].ToString() != oldpassword)
            {
                error = "旧密码不正确！";
            }
            else
            {
                return DAL.Company.Account.ChangePassword(pname, newpassword);
            }
            return false;
        }
        /// <summary>
        /// 更改密码
        /// </summary>
        public static bool ChangePassword(int UserID, string Password)
        {
            // Sets the password by user id without checking the old one, so callers must have
            // verified the user first.
            Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
            return DAL.Company.Account.ChangePassword(UserID, Password);
        }
        /// <summary>
        /// 更改密码和密码提示问题和回答
        /// </summary>
        public static bool ChangePassword(int UserID, string Password, string Question, string Answer)
        {
            Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
            Question = CommonFunction.Str.StrEncode.FormatStr(Question);
            Answer = CommonFunction.Str.StrEncode.FormatStr(Answer);
            return DAL.Company.Account.ChangePassword(UserID, Password, Question, Answer);
        }
        /// <summary>
        /// 更改密码
        /// </summary>
        public static bool ChangePassword(string pname, string newpassword)
        {
            // Overwrites the password by name without verifying the old one.
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            newpassword = FormsAuthentication.HashPasswordForStoringInConfigFile(newpassword, "MD5");
            return DAL.Company.Account.ChangePassword(pname, newpassword);
        }
        public static DataTable GetAccountDetails(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            return DAL.Company.Account.GetAccountDetails(pname);
        }
        public static string GetUserEmailByUsername(string Username)
        {
            Username = CommonFunction.Str.StrEncode.FormatStr(Username);
            return DAL.Company.Account.GetUserEmailByUsername(Username);
        }
        /// <summary>
        /// 按UserID取用户名UserName
        /// </summary>
        public static string GetUserNameByUserID(int UserID)
        {
            return DAL.Company.Account.GetUserNameByUserID(UserID);
        }
        /// <summary>
        /// 按用户名UserName取UserID
        /// </summary>
        public static int? GetUserIDByUserName(string UserName)
        {
            UserName = CommonFunction.Str.StrEncode.FormatStr(UserName);
            return DAL.Company.Account.GetUserIDByUserName(UserName);
        }
        /// <summary>
        /// 按UserName取CompanyName
        /// </summary>
        public static string GetCompanyNameByUsername(string UserName)
        {
            UserName = CommonFunction.Str.StrEncode.FormatStr(UserName);
            return DAL.Company.Account.GetCompanyNameByUsername(UserName);
        }
        /// <summary>
        /// 验证企业用户是否登陆
        /// </summary>
        public static void CheckLogin()
        {
            // Response.Redirect with endResponse true stops the page after the redirect, so code
            // after CheckLogin runs only for signed-in users.
            if (!IsLogin())
            {
                HttpContext.Current.Response.Redirect("~/login.aspx", true);
            }
        }
        public static void CheckLogin4Mobile()
        {
            if (!IsLogin())
            {
                HttpContext.Current.Response.Redirect("~/m/login.aspx", true);
            }
        }

        /// <summary>
        /// 用户是否登陆
        /// </summary>
        public static bool IsLogin()
        {
            // Signed in means the cookie exists and its key still matches its name, so
            // GetCurrentUserUsername returns a non-empty value.
            if (GetCurrentUserUsername() != "")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取当前用户名
        /// </summary>
        public static string GetCurrentUserUsername()
        {
            // Rebuilds the key from the decoded name with FormatCookie and compares it with the
            // decoded key from the cookie. A missing cookie or any mismatch gives "". A match
            // needs decoding the stored name to give back the exact string that SaveSignInStatus
            // passed to FormatCookie.
            HttpContext context = HttpContext.Current;
            if (context.Request.Cookies[Config.SigInCookieName] != null)
            {
                // The LogText calls run only for request paths containing "vcr.aspx" and do not
                // affect the result.
                if (System.Web.HttpContext.Current.Request.Url.AbsolutePath.Contains("vcr.aspx"))
                {
                    ClassLibrary1.strClass.LogText("进入\\Company\\Account.cs的if (context.Request.Cookies[Config.SigInCookieName] != null) 流程");
                }
               
                string Username = context.Server.UrlDecode(context.Request.Cookies[Config.SigInCookieName]["name"]);
                string key = context.Server.UrlDecode(context.Request.Cookies[Config.SigInCookieName]["key"]);

                if (System.Web.HttpContext.Current.Request.Url.AbsolutePath.Contains("vcr.aspx"))
                {
                    ClassLibrary1.strClass.LogText("Username===========>" + Username);
                }
                if (key == CommonFunction.Safe.Cookie.FormatCookie(Username))
                {
                    if (System.Web.HttpContext.Current.Request.Url.AbsolutePath.Contains("vcr.aspx"))
                    {
                        ClassLibrary1.strClass.LogText("if (key == CommonFunction.Safe.Cookie.FormatCookie(Username))" + Username);
                    }
                    return Username;
                }
            }
            return "";
        }
        /// <summary>
        /// Performs the same cookie check as GetCurrentUserUsername and returns the same value for
        /// the same request.
        /// </summary>
        public static string GetCurrentUserUsername_xxxxx版本()
        {
            HttpContext context = HttpContext.Current;
            if (context.Request.Cookies[Config.SigInCookieName] != null)
            {
                if (System.Web.HttpContext.Current.Request.Url.AbsolutePath.Contains("vcr.aspx"))
                {
                    ClassLibrary1.strClass.LogText("进入\\Company\\Account.cs的if (context.Request.Cookies[Config.SigInCookieName] != null) 流程");
                }

                string Username = context.Server.UrlDecode(context.Request.Cookies[Config.SigInCookieName]["name"]);
                string key = context.Server.UrlDecode(context.Request.Cookies[Config.SigInCookieName]["key"]);

                if (System.Web.HttpContext.Current.Request.Url.AbsolutePath.Contains("vcr.aspx"))
                {
                    ClassLibrary1.strClass.LogText("Username===========>" + Username);
                }
                if (key == CommonFunction.Safe.Cookie.FormatCookie(Username))
                {
                    if (System.Web.HttpContext.Current.Request.Url.AbsolutePath.Contains("vcr.aspx"))
                    {
                        ClassLibrary1.strClass.LogText("if (key == CommonFunction.Safe.Cookie.FormatCookie(Username))" + Username);
                    }
                    return Username;
                }
            }
            return "";
        }

        /// <summary>
        /// When the signed-in company lacks qylxr or yyzz, writes a script prompt pointing to the
        /// page that fills it in and ends the response. qylxr is tested first, so a company missing
        /// both is sent to the contact page. When nothing is missing it returns and the page
        /// continues.
        /// </summary>
        public static void CheckIfNeedFinishDetails()
        {
            string CompanyPName = GetCurrentUserUsername();
            // isnull turns NULL columns into '', so the checks below only compare with "". Single
            // quotes in the name are doubled so the name stays inside the SQL string literal.
            DataTable dt = DAL.Basic.DbHelper.ExecuteTable("select isnull(qydizhi,'') as qydizhi,isnull(qylxr,'') as qylxr,isnull(yyzz,'') as yyzz  from Company_Basemeans where pname='" + CompanyPName.Replace("'", "''") + "'");
            if (dt.Rows.Count == 0)//基本上不可能
            {
                CommonFunction.WebPage.Js.JsWindows("请完善您的联系方式，然后继续以下操作", "/company/profile/contact.aspx");
                // Response.End ends the request, so the caller's remaining page code does not run.
                HttpContext.Current.Response.End();
                return;
            }
            DataRow dr = dt.Rows[0];
            if (dr["qylxr"].ToString() == "")
            {
                CommonFunction.WebPage.Js.JsWindows("请完善您的联系方式，然后继续以下操作", "/company/profile/contact.aspx");
                HttpContext.Current.Response.End();
                return;
            }
            if (dr["yyzz"].ToString() == "")
            {
                CommonFunction.WebPage.Js.JsWindows("请上传您的营业执照，然后继续以下操作", "/company/profile/BusinessLicense.aspx");
                HttpContext.Current.Response.End();
                return;
            }
        }
        /// <summary>
        /// Same checks as CheckIfNeedFinishDetails, but the prompts point to the pages under /m/.
        /// </summary>
        public static void CheckIfNeedFinishDetails4Mobile()
        {
            string CompanyPName = GetCurrentUserUsername();
            DataTable dt = DAL.Basic.DbHelper.ExecuteTable("select isnull(qydizhi,'') as qydizhi,isnull(qylxr,'') as qylxr,isnull(yyzz,'') as yyzz  from Company_Basemeans where pname='" + CompanyPName.Replace("'", "''") + "'");
            if (dt.Rows.Count == 0)//基本上不可能
            {
                CommonFunction.WebPage.Js.JsWindows("请完善您的联系方式，然后继续以下操作", "/m/company/profile/contact.aspx");
                HttpContext.Current.Response.End();
                return;
            }
            DataRow dr = dt.Rows[0];
            if (dr["qylxr"].ToString() == "")
            {
                CommonFunction.WebPage.Js.JsWindows("请完善您的联系方式，然后继续以下操作", "/m/company/profile/contact.aspx");
                HttpContext.Current.Response.End();
                return;
            }
            if (dr["yyzz"].ToString() == "")
            {
                CommonFunction.WebPage.Js.JsWindows("请上传您的营业执照，然后继续以下操作", "/m/company/profile/BusinessLicense.aspx");
                HttpContext.Current.Response.End();
                return;
            }
        }

        /// <summary>
        /// Returns true only when a row exists and qydizhi, qylxr and yyzz are all non-empty.
        /// Unlike CheckIfNeedFinishDetails it also requires qydizhi, and it uses the name as given,
        /// without FormatStr.
        /// </summary>
        public static bool IsFinishDetails(string CompanyPName)
        {
            string UserName = CompanyPName;
            DataTable dt = DAL.Basic.DbHelper.ExecuteTable("select isnull(qydizhi,'') as qydizhi,isnull(qylxr,'') as qylxr,isnull(yyzz,'') as yyzz  from Company_Basemeans where pname='"+UserName.Replace("'", "''")+"'");
            if (dt.Rows.Count == 0)//基本上不可能
            {
                return false;
            }
            DataRow dr = dt.Rows[0];
            if (dr["qydizhi"].ToString() == "" || dr["qylxr"].ToString() == "")
            {
                return false; 
            }
            if (dr["yyzz"].ToString() == "" )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 企业用户是否通过验证
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static bool IsPassed(string UserName)
        {
            UserName = CommonFunction.Str.StrEncode.FormatStr(UserName);
            // An exception from the DAL lookup is caught, and the method then returns false, the
            // same as for an unverified company.
            try
            {
                return DAL.Company.Account.IsPassed(UserName);
            }
            catch(Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// 使用用户名直接登录
        /// </summary>
        public static bool Signin(string UserName)
        {
            // Signs in with no password check and a session cookie, because remember is false. The
            // result is always true because SaveSignInStatus returns true.
            UserName = CommonFunction.Str.StrEncode.FormatStr(UserName);

            return SaveSignInStatus(UserName, false);
        }
        /// <summary>
        /// 使用用户名直接登录，并且跳转到相应的页面
        /// </summary>
        public static void SigninAndGoPage(string UserName, string GoUrl)
        {
            // Redirects only when Signin returns true, which the overload above always does.
            if (Signin(UserName))
            {
                HttpContext.Current.Response.Redirect(GoUrl);
            }
        }
        /// <summary>
        /// 登陆
        /// </summary>
        public static bool Signin(string UserName, string Password, bool remember, ref string message)
        {
            // On success message is left unchanged. On failure it gets "用户不存在！" when no hash is
            // stored for the name, or "密码错误！" when the MD5 of Password differs. With remember true
            // the cookie lasts 365 days.
            bool result = false;
            UserName = CommonFunction.Str.StrEncode.FormatStr(UserName);
            string pwd = DAL.Company.Account.GetUserPasswordByUsername(UserName);

            if (string.IsNullOrEmpty(pwd))
            {
                message = "用户不存在！";
            }
            else
            {
                string testPwd = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
                if (pwd == testPwd)
                {
                    SaveSignInStatus(UserName, remember);
                    result = true;
                }
                else
                {
                    message = "密码错误！";
                }
            }
            return result;
        }
        /// <summary>
        /// 检测用户名密码是否匹配
        /// </summary>
        public static bool CheckUserNameAndPassword(string UserName, string Password, ref string message)
        {
            // Same verification as Signin, but no cookie is written.
            UserName = CommonFunction.Str.StrEncode.FormatStr(UserName);
            string pwd = DAL.Company.Account.GetUserPasswordByUsername(UserName);

            if (string.IsNullOrEmpty(pwd))
            {
                message = "用户不存在！";
            }
            else
            {
                string testPwd = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
                if (pwd == testPwd)
                {
                    return true;
                }
                else
                {
                    message = "密码错误！";
                }
            }
            return false;
        }
        /// <summary>
        /// 保存登录状态
        /// </summary>
        private static bool SaveSignInStatus(string UserName, bool remember)
        {
            // The Company, Person and School SignOut methods all run before the new cookie is
            // added to the response.
            SignOut();
            Person.Account.SignOut();
            School.Account.SignOut();

            HttpContext context = HttpContext.Current;
            HttpCookie userCookie = new HttpCookie(Config.SigInCookieName);
            // The name is URL-encoded for the cookie while the key is computed from the raw name.
            // GetCurrentUserUsername decodes the name and recomputes the key, so the two match
            // only after that round trip.
            userCookie["name"] = CommonFunction.Str.StrEncode.FormatStr(context.Server.UrlEncode(UserName));
            userCookie["key"] = CommonFunction.Safe.Cookie.FormatCookie(UserName);
            // Without remember no Expires is set, which makes it a session cookie that the browser
            // drops when it closes.
            if (remember)
            {
                userCookie.Expires = DateTime.Now.AddDays(365);
            }

            context.Response.Cookies.Add(userCookie);
            
            return true;
        }
    }
}
