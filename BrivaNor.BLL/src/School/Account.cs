/*
 * Manages school account login, registration and passwords on top of DAL.School.Account. Login
 * state lives only in a cookie named by School.Config.SigInCookieName, which holds the user name
 * and a key from Cookie.FormatCookie. GetCurrentUserUsername recomputes that key on each request,
 * and IsLogin and CheckLogin build on it. Register creates the account and then calls Signin,
 * which compares an MD5 hash from FormsAuthentication with the stored one. On a match,
 * SaveLoginStatus clears the company, person and school cookies before writing a new one. Password
 * updates store the same hash form, so Signin and the old-password check keep matching.
 */
using System;
using System.Web;
using BrivaNor.BLL.CommonFunction.Str;
using System.Web.Security;
using BrivaNor.BLL.CommonFunction.Safe;

namespace BrivaNor.BLL.School
{
    /// <summary>
    /// All members are static and read or write HttpContext.Current, so they work only inside an
    /// ASP.NET request.
    /// </summary>
    public class Account
    {
        /// <summary>
        /// 检测登录
        /// </summary>
        public static void CheckLogin()
        {
            // Redirect with endResponse true ends the current response after the redirect, so code
            // after CheckLogin runs only for signed-in users.
            if (!IsLogin())
            {
                HttpContext.Current.Response.Redirect("~/school", true);
            }
        }

        /// <summary>
        /// 是否登录
        /// </summary>
        /// <returns></returns>
        public static bool IsLogin()
        {
            // An empty name is the signed-out result from GetCurrentUserUsername, covering both a
            // missing cookie and a key that does not match.
            if (GetCurrentUserUsername() != "")
                return true;

            return false;
        }

        /// <summary>
        /// 获取当前用户用户名
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentUserUsername()
        {
            HttpContext content = HttpContext.Current;
            //Cookies
            if (content.Request.Cookies[Config.SigInCookieName] != null)
            {
                // The name was URL-encoded by SaveLoginStatus, and decoding restores it before the
                // key is recomputed from it.
                string username = content.Server.UrlDecode(content.Request.Cookies[Config.SigInCookieName]["name"]);
                string cookie = content.Server.UrlDecode(content.Request.Cookies[Config.SigInCookieName]["key"]);

                //验证UserCookie是否匹配
                if (cookie == Cookie.FormatCookie(username))
                {
                    // A cookie whose name and key disagree falls through to the empty result.
                    return username;
                }
            }

            //返回
            return "";
        }

        /// <summary>
        /// 注册通行证
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        /// <param name="question"></param>
        /// <param name="answer"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool Register(string UserName, string Password, string question, string answer, ref string message)
        {
            // Starts false so that the duplicate-name path returns false; every other path ends at
            // true.
            bool result = false;
            //初始化
            string _UserName = StrEncode.FormatStr(UserName.Trim()).Trim();

            //用户是否已经存在
            if (IsUsernameExists(UserName))
            {
                // A duplicate name returns false with message set, and nothing is created.
                message = "用户名已经存在！请更改用户名！";
                return result;
            }

            //操作
            string ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // Stores the MD5 hex digest from FormsAuthentication instead of the password; Signin
            // hashes its input the same way to compare.
            string _Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
            question = StrEncode.FormatStr(question);
            answer = StrEncode.FormatStr(answer);

            // Passes the formatted name, the hashed password, the formatted question and answer,
            // and the client address read from REMOTE_ADDR.
            DAL.School.Account.CreateAccount(_UserName, _Password, question, answer, ip);

            //操作
            Signin(UserName, Password, true, ref message);

            // Signin receives the plain password and rehashes it. Its return value is not checked,
            // so true here means only that CreateAccount was called.
            result = true;

            //返回
            return result;
        }

        /// <summary>
        /// 注册通行证
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool Register(string UserName, string Password, ref string message)
        {
            bool result = false;
            //初始化
            string _UserName = StrEncode.FormatStr(UserName.Trim()).Trim();

            //用户是否已经存在
            if (IsUsernameExists(UserName))
            {
                message = "用户名已经存在！请更改用户名！";
                return result;
            }

            //操作
            string ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            string _Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");

            // Same flow as the overload above, without a security question and answer.
            DAL.School.Account.CreateAccount(_UserName, _Password, ip);

            //登录用户
            Signin(UserName, Password, true, ref message);

            result = true;

            //返回
            return result;
        }

        /// <summary>
        /// Signs a user in by name alone, with no password check, and always as a remembered 30-day
        /// login.
        /// </summary>
        public static bool Signin(string UserName)
        {
            UserName = StrEncode.FormatStr(UserName).Trim();

            SaveLoginStatus(UserName, true);

            return true;
        }

        /// <summary>
        /// 登录通行证
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool Signin(string UserName, string Password, bool remember, ref string message)
        {
            bool result = false;

            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();

            //获取密码
            string PasswordDB = DAL.School.Account.GetUserPasswordByUsername(UserName).Trim();
            // An empty stored password is taken to mean no such user; message is set and nothing
            // is written to the response.
            if (string.IsNullOrEmpty(PasswordDB))
            {
                message = "用户不存在！";
                return false;
            }

            //验证密码
            string item_pwd = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
            // Both sides are FormsAuthentication MD5 hex strings, and == compares them ordinally
            // and case-sensitively, so stored hashes must use the same letter case.
            if (PasswordDB == item_pwd)
            {
                SaveLoginStatus(UserName, remember);
                result = true;
            }
            else
            {
                // A wrong password leaves any existing login cookies untouched, because
                // SaveLoginStatus is not reached.
                message = "密码错误！";
            }

            //返回
            return result;
        }

        /// <summary>
        /// 保存登录状态
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="remember"></param>
        private static void SaveLoginStatus(string UserName, bool remember)
        {
            // Expires the company, person and school login cookies first, so after this call only
            // the school login written below remains.
            BLL.Company.Account.SignOut();
            BLL.Person.Account.SignOut();
            SignOut();

            HttpContext content = HttpContext.Current;

            // The cookie holds two sub-values: name, the URL-encoded name passed through
            // FormatStr, and key, from Cookie.FormatCookie. GetCurrentUserUsername decodes name
            // and recomputes key to check it.
            HttpCookie UserCookies_Main = new HttpCookie(Config.SigInCookieName);
            UserCookies_Main["name"] = StrEncode.FormatStr(content.Server.UrlEncode(UserName));
            UserCookies_Main["key"] = Cookie.FormatCookie(UserName);
            // Without remember, no Expires is set, so the browser keeps the cookie only for its
            // session; with remember, it lasts 30 days from now.
            if (remember)
                UserCookies_Main.Expires = DateTime.Now.AddDays(30);
            content.Response.Cookies.Add(UserCookies_Main);
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        public static void SignOut()
        {
            // Replaces the login cookie with an empty one dated 30 minutes in the past, which
            // makes the browser delete it.
            HttpCookie UserCookies_Main = new HttpCookie(Config.SigInCookieName);
            UserCookies_Main.Expires = DateTime.Now.AddMinutes(-30);
            HttpContext.Current.Response.Cookies.Add(UserCookies_Main);
        }

        /// <summary>
        /// 根据登录名直接获取EMail
        /// </summary>
        /// <param name="Username"></param>
        /// <returns></returns>
        public static string GetUserEmailByUsername(string Username)
        {
            //初始化
            Username = StrEncode.FormatStr(Username);

            //返回
            return DAL.School.Account.GetUserEmailByUsername(Username);
        }

        /// <summary>
        /// 验证用户是否存在
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Question"></param>
        /// <param name="Answer"></param>
        /// <returns></returns>
        public static bool IsUserExist(string UserName, string Question, string Answer)
        {
            // Question and answer go through FormatStr here just as Register formats them before
            // storing, so the lookup compares values prepared the same way.
            UserName = StrEncode.FormatStr(UserName);
            Question = StrEncode.FormatStr(Question);
            Answer = StrEncode.FormatStr(Answer);

            return DAL.School.Account.UserExist(UserName, Question, Answer);
        }

        /// <summary>
        /// 检查帐号是否存在
        /// 使用IsUsernameExists
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static bool IsUserExist(string UserName) 
        {
            // A second name for IsUsernameExists, with identical behavior.
            return IsUsernameExists(UserName);
        }

        /// <summary>
        /// 检查帐号是否存在
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static bool IsUsernameExists(string UserName)
        {
            UserName = StrEncode.FormatStr(UserName).Trim();

            return DAL.School.Account.IsUsernameExists(UserName);
        }

        /// <summary>
        /// 根据用户名获取此用户的密码
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static string GetUserPasswordByUsername(string UserName)
        {
            // Returns the stored MD5 hex digest, not a readable password; the old-password check
            // in UpdatePassword compares against it.
            UserName = StrEncode.FormatStr(UserName).Trim();

            return DAL.School.Account.GetUserPasswordByUsername(UserName);
        }

        /// <summary>
        /// 更新密码
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        public static bool UpdatePassword(string UserName, string Password)
        {
            // Unlike the other lookups, this overload passes the name to the DAL as given, without
            // FormatStr or Trim. It returns true whenever the DAL call does not throw.
            Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");

            DAL.School.Account.UpdatePassword(UserName, Password);

            return true;
        }

        /// <summary>
        /// 更改通行证密码
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static void UpdatePassword(int UserID, string Password)
        {
            // The password is hashed exactly as typed; only the resulting hex digest is formatted
            // and trimmed.
            Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
            Password = StrEncode.FormatStr(Password).Trim();
            DAL.School.Account.UpdatePassword(UserID, Password);
        }

        /// <summary>
        /// 更改通行证密码
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="Password"></param>
        /// <param name="Question"></param>
        /// <param name="Answer"></param>
        /// <returns></returns>
        public static void UpdatePassword(int UserID, string Password, string Question, string Answer)
        {
            // Hashes the new password and stores it with a new security question and answer for
            // the user with this id.
            Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
            Password = StrEncode.FormatStr(Password).Trim();
            Question = StrEncode.FormatStr(Question).Trim();
            DAL.School.Account.UpdatePassword(UserID, Password, Question, Answer);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="OldPassword"></param>
        /// <param name="Password"></param>
        /// <param name="PasswordConfirm"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool UpdatePassword(string UserName, string OldPassword, string Password, string PasswordConfirm, ref string message)
        {
            //检查密码是否相同
            if (Password != PasswordConfirm)
            {
                // The confirmation check comes first, so a mismatch returns before any database
                // read.
                message = "两次输入密码不匹配";
                return false;
            }
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();

            //检查旧密码
            string old_pwd = GetUserPasswordByUsername(UserName);
            // Hashes the typed old password so it can be compared with the stored digest, as
            // Signin does.
            OldPassword = FormsAuthentication.HashPasswordForStoringInConfigFile(OldPassword, "MD5");

            if (old_pwd != OldPassword)
            {
                message = "旧密码不正确";
                return false;
            }

            //修改
            Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");

            // The new hashed password is written only after both checks pass.
            DAL.School.Account.UpdatePassword(UserName, Password);

            return true;
        }

        /// <summary>
        /// 根据编号获取此用户的用户名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static string GetUserNameByUserID(int UserID)
        {
            // The id reaches the DAL unchanged, because an int needs no formatting.
            return DAL.School.Account.GetUserNameByUserID(UserID);
        }

        /// <summary>
        /// 根据通行证用户名获取编号
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static int? GetUserIDByUserName(string UserName)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();

            // The result is nullable and comes straight from the DAL, so callers must handle null.
            return DAL.School.Account.GetUserIDByUserName(UserName);
        }
    }
}
