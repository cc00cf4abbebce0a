/*
 * Business-layer operations for personal member accounts: registration, existence checks, password
 * changes, status lookups, and cookie-based sign-in and sign-out. Most methods pass their string
 * inputs through StrEncode.FormatStr, and usernames also through ToLower and Trim, before handing
 * them to the data-layer Account or Profile classes. Passwords are hashed with
 * FormsAuthentication's MD5 option before they are stored or compared, so comparisons are always
 * hash to hash. Sign-in state lives in a cookie named by Config.SigInCookieName. That cookie holds
 * the name and a key derived from it by Cookie.FormatCookie. GetCurrentUserUsername recomputes
 * that key on each request, and IsLogin, CheckLogin and CheckLogin4Mobile build on it.
 */
using BrivaNor.DAL.Person;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.CommonFunction.Str;
using System.Data.SqlClient;
using BrivaNor.DAL;


namespace BrivaNor.BLL.Person
{
    /// <summary>
    /// 个人用户账号
    /// </summary>
    public partial class Account
    {

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="UserID">用户编号</param>
        /// <returns></returns>
        public static bool Delete(int UserID)
        {
            // The data-layer delete works by name, so the ID is resolved to a username first. A
            // null or empty name means no such user, and false is returned without deleting
            // anything.
            string username = Account.GetUserNameByUserID(UserID);
            if (string.IsNullOrEmpty(username))
            {
                return false;
            }
            else
            {
                return BrivaNor.DAL.Person.Account.Delete(username);

            }
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <returns></returns>
        public static bool Delete(string UserName)
        {
            // Only FormatStr is applied here. Unlike most methods in this class, the name is not
            // lowercased or trimmed before deletion.
            UserName = StrEncode.FormatStr(UserName);
            return BrivaNor.DAL.Person.Account.Delete(UserName);
        }


        /// <summary>
        /// 注册个人会员
        /// </summary>
        /// <param name="UserName">会员账号</param>
        /// <param name="Password">会员密码</param>
        /// <param name="Email">会员邮箱</param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool Register(string UserName, string Password, string Email, ref string message, string PromoteID = null, string mobile = "")
        {
            // The checks run in a fixed order: blocked IP, name content or emptiness, email
            // format, duplicate name, duplicate email. The first check that fails sets message and
            // leaves flag false. The account is created only when all checks pass.
            bool flag = false;
            // The client address from REMOTE_ADDR is used for the blocking check and is also
            // stored with the new account by CreateAccount.
            string ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // When ReplaceIP returns true for this address, registration stops with this message.
            if (ClassLibrary1.strClass.ReplaceIP(ip))
            {
                message = "您已经被禁止注册";
            }
            else if (ClassLibrary1.strClass.IsChina(UserName) || string.IsNullOrEmpty(UserName))
            {
                message = "用户名不能包含中文";
            }
            else if (!RegexUtil.IsEmail(Email))
            {
                message = "Email格式不正确！";
            }
            else if (IsUserExist(UserName))
            {
                // IsUserExist looks up the formatted, lowercased and trimmed name, which is the
                // same normalized form that CreateAccount receives below.
                message = "用户名已经存在！请更改用户名！";
            }
            else if (IsEmailExist(Email))
            {
                message = "Email已经存在！请更改为其他Email！";
            }
            else
            {
                //格式化用户名
                string username_detail = StrEncode.FormatStr(UserName.Trim()).Trim().ToLower();
                // Only the hash returned by HashPasswordForStoringInConfigFile is stored. Signin
                // and ChangePassword hash their inputs the same way, so their comparisons line up
                // with this value.
                string pwd = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
                // Remove escape charaters from incoming strings

                mobile = StrEncode.FormatStr(mobile.ToLower());
                // The account and its default profile are both keyed by the normalized
                // username_detail, not the raw UserName. PromoteID may be null.
                BrivaNor.DAL.Person.Account.CreateAccount(username_detail, pwd, ip, PromoteID);
                Profile.AutoCreateDefaultDetails(username_detail, Email, mobile);
                //发送邮件
                if (!string.IsNullOrEmpty(Email))
                {
                    // Mail exceptions are swallowed, so a sending error cannot make a registration
                    // that is already stored return false.
                    try
                    {
                        HttpContext htt = HttpContext.Current;
                        // The raw UserName and the plain-text Password are passed, along with the
                        // site title and URL read from Application state.
                        BrivaNor.BLL.Person.Email.Reg_SendEmail("", UserName, Password, htt.Application["PageTitle"], htt.Application["PageUrl"], Email);
                    }
                    catch (Exception)
                    {
                    }
                }
                // Signs the new user in with the original password: Signin rehashes it, compares
                // it and writes the login cookie. flag is set to true below whatever Signin
                // returns.
                Account.Signin(UserName, Password, true, ref message);

                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 检查会员账号是否存在
        /// </summary>
        /// <param name="UserName">会员账号</param>
        /// <param name="Question">问题</param>
        /// <param name="Answer">答案</param>
        /// <returns>true|false</returns>
        public static bool IsUserExist(string UserName, string Question, string Answer)
        {
            // Only the name is lowercased and trimmed. Question and answer pass through FormatStr
            // alone and keep their case and spacing.
            UserName = StrEncode.FormatStr(UserName).ToLower().Trim();
            Question = StrEncode.FormatStr(Question);
            Answer = StrEncode.FormatStr(Answer);
            return BrivaNor.DAL.Person.Account.UserExist(UserName, Question, Answer);
        }
        /// <summary>
        /// 检查会员账号是否存在
        /// </summary>
        /// <param name="UserName">会员账号</param>           
        /// <returns>true|false</returns>
        public static bool IsUserExist(string UserName)
        {

            UserName = StrEncode.FormatStr(UserName).ToLower().Trim();
            return BrivaNor.DAL.Person.Account.UserExist(UserName);
        }

        /// <summary>
        /// 检查会员Email是否存在
        /// </summary>
        /// <param name="Email">会员Email</param>           
        /// <returns>true|false</returns>
        public static bool IsEmailExist(string Email)
        {

            Email = StrEncode.FormatStr(Email).ToLower().Trim();
            return BrivaNor.DAL.Person.Account.EmailExist(Email);
        }



        /// <summary>
        /// 更改密码，需要验证旧密码
        /// </summary>
        /// <param name="UserName">会员账号</param>
        /// <param name="answer">问题答案</param>
        /// <param name="newpassword">新密码</param>
        /// <param name="oldpassword">旧密码</param>
        /// <param name="error">返回提示信息</param>
        /// <returns></returns>

        public static bool ChangePassword(string UserName, string answer, string newpassword, string oldpassword, ref string error)
        {
            //处理数据格式
            UserName = StrEncode.FormatStr(UserName).ToLower();
            answer = StrEncode.FormatStr(answer);
            // Both passwords are hashed up front. This lets the old one be compared with the
            // stored userpwd hash and the new one be passed straight to the data layer.
            newpassword = FormsAuthentication.HashPasswordForStoringInConfigFile(newpassword, "MD5");
            oldpassword = FormsAuthentication.HashPasswordForStoringInConfigFile(oldpassword, "MD5");
            bool flag = false;
            // Reads the account row. The first row's answer and userpwd columns are then checked
            // in that order, and the first mismatch sets error and falls through to return false.
            DataTable dt = BrivaNor.DAL.Person.Account.GetAccountDetails(UserName);
            if (dt.Rows.Count == 0)
            {
                error = "用户不存在！";
            }
            else if (dt.Rows[0]["answer"].ToString() != answer)
            {
                error = "问题答案不正确！";
            }
            else if (dt.Rows[0]["userpwd"].ToString() != oldpassword)
            {
                error = "旧密码不正确！";
            }
            else
            {
                // Only this branch returns the data layer's result; every failure path returns the
                // false flag.
                return BrivaNor.DAL.Person.Account.ChangePassword(UserName, newpassword);

            }
            return flag;
        }


        /// <summary>
        /// 更改密码，不需要验证旧密码，用于管理员直接更改
        /// </summary>
        /// <param name="UserName">会员账号</param>
        /// <param name="newpassword">新密码</param>
        /// <returns></returns>
        public static bool ChangePassword(string UserName, string newpassword)
        {
            //处理数据格式
            UserName = StrEncode.FormatStr(UserName).ToLower();
            // No old password or security answer is checked; the new hash is written directly for
            // the named user.
            newpassword = FormsAuthentication.HashPasswordForStoringInConfigFile(newpassword, "MD5");
            return BrivaNor.DAL.Person.Account.ChangePassword(UserName, newpassword);
        }

        /// <summary>
        /// 更改密码，通过ID
        /// </summary>
        /// <param name="UserID">会员编号</param>
        /// <param name="Password">新密码</param>
        /// <param name="Question">问题</param>
        /// <param name="Answer">答案</param>
        /// <returns></returns>
        public static bool ChangePassword(int UserID, string Password, string Question, string Answer)
        {
            //处理数据格式  
            Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
            Question = StrEncode.FormatStr(Question);
            Answer = StrEncode.FormatStr(Answer);
            // Sets the password hash, question and answer together for the given user ID. Question
            // and answer are only passed through FormatStr.
            return BrivaNor.DAL.Person.Account.ChangePassword(UserID, Password, Question, Answer);


        }

        /// <summary>
        ///  更改密码，通过ID
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static bool ChangePassword(int UserID, string Password)
        {
            //处理数据格式
            Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
            return BrivaNor.DAL.Person.Account.ChangePassword(UserID, Password);

        }


        /// <summary>
        /// 获得所有会员账号信息
        /// </summary>
        /// <param name="pname">会员账号</param>
        /// <returns></returns>
        public static DataTable GetAccountDetails(string pname)
        {
            pname = StrEncode.FormatStr(pname).ToLower().Trim();
            return BrivaNor.DAL.Person.Account.GetAccountDetails(pname);
        }



        /// <summary>
        /// 改变会员状态
        /// </summary>
        /// <param name="pname">用户名</param>
        /// <param name="Status">状态号</param>
        public static void ChangeUserStatus(string pname, BrivaNor.Model.Person.Resume.Enums.AccountStatus Status)
        {
            //处理数据格式
            pname = StrEncode.FormatStr(pname).ToLower().Trim();
            BrivaNor.DAL.Person.Account.ChangeUserStatus(pname, Status);
        }

        /// <summary>
        /// 取得用户状态
        /// </summary>
        /// <param name="pname">用户名</param>
        /// <param name="picture">头像</param>
        /// <returns></returns>
        public static BrivaNor.Model.Person.Resume.Enums.AccountStatus GetUserStatus(string pname, out string picture)
        {
            //处理数据格式
            pname = StrEncode.FormatStr(pname).ToLower().Trim();

            // Reads the profile row. If none exists, a default profile is created with the
            // username as both arguments and then read again, so the row indexing below has a row
            // once that creation succeeds.
            DataTable dt = BrivaNor.DAL.Person.Profile.PersonDetails(pname);
            if (dt.Rows.Count == 0)
            {
                BrivaNor.DAL.Person.Profile.CreateDefaultDetails(pname, pname);
                dt = BrivaNor.DAL.Person.Profile.PersonDetails(pname);

            }

            picture = dt.Rows[0]["picture"].ToString();
            // A NULL status maps to the enum's default value, which is the member equal to 0, or
            // plain 0 if no member has that value.
            if (dt.Rows[0]["status"] is DBNull)
            {
                return default(BrivaNor.Model.Person.Resume.Enums.AccountStatus);
            }
            else
            {
                // Otherwise the stored integer is cast directly. An integer with no matching enum
                // member still casts without error.
                return (BrivaNor.Model.Person.Resume.Enums.AccountStatus)Convert.ToInt32(dt.Rows[0]["status"]);
            }
        }


        /// <summary>
        /// 取得用户状态
        /// </summary>
        /// <param name="pname">用户名</param>
        /// <returns></returns>
        public static BrivaNor.Model.Person.Resume.Enums.AccountStatus GetUserStatus(string pname)
        {
            //处理数据格式
            pname = StrEncode.FormatStr(pname).ToLower().Trim();
            // Unlike the overload above, this one does not itself create a missing profile row;
            // the lookup goes through the data-layer Account.
            return BrivaNor.DAL.Person.Account.GetUserStatus(pname);
        }

        /// <summary>
        /// 更新登录IP
        /// </summary>
        /// <param name="pname">用户名</param>
        public static void UpdateIPAddress(string pname)
        {
            pname = StrEncode.FormatStr(pname).ToLower().Trim();
            // The address is taken from REMOTE_ADDR, the same source Register uses.
            string ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            BrivaNor.DAL.Person.Account.UpdateIPAddress(pname, ip);
        }

        /// <summary>
        /// 根据qq token返回用户名
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static string GetUsernameByQQToken(string token)
        {
            token = StrEncode.FormatStr(token);
            return BrivaNor.DAL.Person.Account.GetUsernameByQQToken(token);
        }

        #region 登录退出
        /// <summary>
        /// 登录页面验证后，验证账户和密码，保存登录状态
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="Password">密码</param>
        /// <param name="remember">是否自动保存登录</param>
        /// <param name="message">提示信息</param>
        /// <returns></returns>
        public static bool Signin(string UserName, string Password, bool remember, ref string message)
        {
            bool flag = false;
            //判断用户密码
            UserName = StrEncode.FormatStr(UserName).ToLower().Trim();
            // A null or empty stored password means the user was not found. Otherwise the input is
            // hashed and compared with the stored hash by ordinal string equality.
            string oldPassword = BrivaNor.DAL.Person.Account.GetUserPasswordByUsername(UserName);
            if (string.IsNullOrEmpty(oldPassword))
            {
                message = "用户不存在！";
            }
            else if (oldPassword == FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5"))
            {
                // The result comes from SaveSignInStatus, which returns true whenever it
                // completes.
                flag = SaveSignInStatus(UserName, remember);
            }
            else
            {
                message = "密码错误！";
            }
            return flag;
        }

        /// <summary>
        /// 验证用户账户和密码
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="Password">密码</param>
        /// <returns></returns>
        public static bool CheckUserNameAndPassword(string UserName, string Password, ref string message)
        {
            //判断用户密码
            UserName = StrEncode.FormatStr(UserName).ToLower().Trim();
            // Same lookup and comparison as Signin, but no cookie is written, so credentials can
            // be verified without changing login state.
            string oldPassword = BrivaNor.DAL.Person.Account.GetUserPasswordByUsername(UserName);
            if (string.IsNullOrEmpty(oldPassword))
            {
                message = "用户不存在！";
            }
            else if (oldPassword == FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5"))
            {
                return true;
            }
            else
            {
                message = "密码错误！";
            }
            return false;
        }

        /// <summary>
        /// QQ登录的方式，直接通过用户名保存登录状态
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <returns></returns>
        public static bool Signin(string UserName)
        {
            // No password is checked. The cookie is written for whatever name is passed, and it is
            // session-only because remember is false.
            UserName = StrEncode.FormatStr(UserName).ToLower().Trim();
            return SaveSignInStatus(UserName, false);
        }

        /// <summary>
        /// QQ登录的方式，直接通过用户名保存登录状态
        /// </summary>
        /// <param name="UserName">登录名</param>
        /// <param name="GoUrl">跳转地址</param>
        /// <returns></returns>
        public static void SigninAndGoPage(string UserName, string GoUrl)
        {
            // Signin returns true whenever it completes, so the redirect follows any successful
            // cookie write.
            if (Account.Signin(UserName))
            {
                // The single-argument Redirect ends the response, so nothing after this call runs
                // for the request.
                HttpContext.Current.Response.Redirect(GoUrl);
            }
        }


        /// <summary>
        /// 保存登录状态
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="remember">是否自动登录</param>
        /// <returns></returns>
        private static bool SaveSignInStatus(string UserName, bool remember)
        {
            UserName = UserName.Trim().ToLower();
            //先退出机构和学校状态
            BrivaNor.BLL.Company.Account.SignOut();
            SignOut();
            BrivaNor.BLL.School.Account.SignOut();
            //最后保存个人状态
            HttpContext hc = HttpContext.Current;
            HttpCookie cookie = new HttpCookie(Config.SigInCookieName);
            // The name is stored URL-encoded, formatted and lowercased; GetCurrentUserUsername
            // URL-decodes it before use.
            cookie["name"] = StrEncode.FormatStr(hc.Server.UrlEncode(UserName)).ToLower();
            // The key is derived from the same username by FormatCookie. On every request it is
            // recomputed from the cookie's name to check that the two still match.
            cookie["key"] = CommonFunction.Safe.Cookie.FormatCookie(UserName);

            // Without remember the cookie has no expiry and lasts only for the browser session.
            // With remember it lasts 365 days.
            if (remember)
                cookie.Expires = DateTime.Now.AddDays(365);

            hc.Response.Cookies.Add(cookie);
            return true;
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        public static void SignOut()
        {
            // Expires the main login cookie and its "_html" companion by re-adding each with an
            // expiry 30 minutes in the past, which tells the browser to drop them.
            HttpCookie cookie = new HttpCookie(Config.SigInCookieName);
            cookie.Expires = DateTime.Now.AddMinutes(-30);
            HttpContext.Current.Response.Cookies.Add(cookie);

            HttpCookie cookie2 = new HttpCookie(Config.SigInCookieName + "_html");
            cookie2.Expires = DateTime.Now.AddMinutes(-30);
            HttpContext.Current.Response.Cookies.Add(cookie2);
        }

        /// <summary>
        /// 检查是否登录，如果没有登陆则跳转到登陆页面
        /// </summary>
        public static void CheckLogin()
        {
            if (IsLogin() == false)
            {
                // Passes the full current URL, URL-encoded, as returnurl. The true argument ends
                // the response after the redirect.
                HttpContext.Current.Response.Redirect("/login.aspx?returnurl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString()), true);
            }
        }

        /// <summary>
        /// 检查手机客户端是否登录，如果没有登陆则跳转到手机客户端登陆页面
        /// </summary>
        public static void CheckLogin4Mobile()
        {
            if (IsLogin() == false)
            {
                HttpContext.Current.Response.Redirect("/m/login.aspx?returnurl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString()), true);
            }
        }

        /// <summary>
        /// 检查是否已经登录
        /// </summary>
        /// <returns></returns>
        public static bool IsLogin()
        {
            // Logged in means GetCurrentUserUsername returned a non-empty name, which requires a
            // cookie whose key matches that name.
            if (GetCurrentUserUsername() != "")
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获得用户登录名
        /// </summary>
        public static string GetCurrentUserUsername()
        {
            HttpContext hc = HttpContext.Current;
            if (hc.Request.Cookies[Config.SigInCookieName] != null)
            {
                // The name was URL-encoded when it was written, so it is decoded before the key is
                // recomputed from it.
                string username = hc.Server.UrlDecode(hc.Request.Cookies[Config.SigInCookieName]["name"]);
                string rawkey = hc.Request.Cookies[Config.SigInCookieName]["key"];
                string cookiepwd = hc.Server.UrlDecode(rawkey);
                // A missing name or key counts as not logged in before any key is computed.
                if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(rawkey))
                    return "";
                string expected = CommonFunction.Safe.Cookie.FormatCookie(username);
                // The recomputed key is compared ordinally with both the raw and the URL-decoded
                // cookie value. A match with either returns the name; otherwise an empty string is
                // returned, which IsLogin treats as signed out.
                if (string.Equals(expected, rawkey, StringComparison.Ordinal) || string.Equals(expected, cookiepwd, StringComparison.Ordinal))
                    return username;
                return "";
            }
            else
                return "";
        }
        #endregion

        /// <summary>
        /// 根据User Id得到用户登录名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static string GetUserNameByUserID(int UserID)
        {
            // The result is returned as-is. Delete(int) treats a null or empty result as a missing
            // user.
            return BrivaNor.DAL.Person.Account.GetUserNameByUserID(UserID);
        }

        /// <summary>
        /// 根据User Name得到真实姓名
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static string GetRealnameByUsername(string pname)
        {
            // Only FormatStr is applied in this and the following lookups; unlike most lookups
            // above, the name is not lowercased or trimmed.
            pname = StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Person.Account.GetRealnameByUsername(pname);
        }

        /// <summary>
        /// 根据User Name得到UserID
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static Nullable<Int32> GetUserIDByUserName(string pname)
        {
            pname = StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Person.Account.GetUserIDByUserName(pname);
        }

        /// <summary>
        /// 根据用户名返回个人信息
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static DataTable PersonDetails(string pname)
        {
            // Same profile read as GetUserStatus(pname, out picture), but a missing row is not
            // created here.
            pname = StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Person.Profile.PersonDetails(pname);
        }

        /// <summary>
        /// 根据用户名返回用户email
        /// </summary>
        /// <param name="Username"></param>
        /// <returns></returns>
        public static string GetUserEmailByUsername(string Username)
        {
            Username = StrEncode.FormatStr(Username);
            return BrivaNor.DAL.Person.Account.GetUserEmailByUsername(Username);
        }
    }
}
