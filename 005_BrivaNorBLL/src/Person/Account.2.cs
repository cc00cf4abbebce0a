using System;
using System.Data;
using System.Web.Security;
using System.Web;



using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.BLL.CommonFunction.Safe;
using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.BLL.Person
{
    public class Account
    {

        /// <summary>
        /// 删除账户
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static bool Delete(int UserID)
        {
            string username = GetUserNameByUserID(UserID);
            if (string.IsNullOrEmpty(username))
                return false;

            return DAL.Person.Account.Delete(username);
        }

        /// <summary>
        /// 删除账户
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static bool Delete(string UserName)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName);

            return DAL.Person.Account.Delete(UserName);
        }

        /// <summary>
        /// 注册通行证
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        /// <param name="Email"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool Register(string UserName, string Password, string Email, ref string message)
        {
            //初始化
            bool result = false;
            string _IP = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];

            if (ClassLibrary1.strClass.ReplaceIP(_IP))
            {
                message = "您已经被禁止注册";
                return false;
            }

            if (ClassLibrary1.strClass.IsChina(UserName) || string.IsNullOrEmpty(UserName))
            {
                message = "用户名不能包含中文";
                return false;
            }

            if (!RegexUtil.IsEmail(Email))
            {
                message = "Email格式不正确！";
                return false;
            }
            //用户是否已经存在
            if (IsUserExist(UserName))
            {
                message = "用户名已经存在！请更改用户名！";
                return false;
            }
            //Email是否被使用过
            if (IsEmailExist(Email))
            {
                message = "Email已经存在！请更改为其他Email！";
                return false;
            }

            //操作

            string _UserName = StrEncode.FormatStr(UserName.Trim()).Trim().ToLower();
            string _Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");

            DAL.Person.Account.CreateAccount(_UserName, _Password, _IP);
            //初始化该账户的Profile
            BLL.Person.Profile.AutoCreateDefaultDetails(_UserName, Email);

            if (!string.IsNullOrEmpty(Email))
            {
                try
                {
                    HttpContext currentHttpContext = HttpContext.Current;
                    BLL.Person.Email.Reg_SendEmail("", UserName, Password, currentHttpContext.Application["PageTitle"], currentHttpContext.Application["PageUrl"], Email);
                }
                catch (Exception) { }
            }

            //登录用户
            Signin(UserName, Password, true, ref message);
            result = true;

            //返回
            return result;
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
            UserName = StrEncode.FormatStr(UserName).ToLower().Trim();
            Question = StrEncode.FormatStr(Question);
            Answer = StrEncode.FormatStr(Answer);

            return DAL.Person.Account.UserExist(UserName, Question, Answer);
        }

        /// <summary>
        /// 检查帐号是否存在
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static bool IsUserExist(string UserName)
        {
            UserName = StrEncode.FormatStr(UserName).ToLower().Trim();

            return DAL.Person.Account.UserExist(UserName);
        }

        /// <summary>
        /// Email是否存在
        /// </summary>
        /// <param name="Email"></param>
        /// <returns></returns>
        public static bool IsEmailExist(string Email)
        {
            //初始化
            Email = StrEncode.FormatStr(Email).ToLower().Trim();

            //操作
            return DAL.Person.Account.EmailExist(Email);
        }

        /// <summary>
        /// 电话号码是否已经被使用
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public static bool IsPhoneExist(string arg)
        {
            //初始化
            arg = StrEncode.FormatStr(arg).ToLower().Trim();

            //操作
            return DAL.Person.Account.isPhoneExist(arg);
        }

        /// <summary>
        /// 更改通行证密码
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="answer"></param>
        /// <param name="newpassword"></param>
        /// <param name="oldpassword"></param>
        /// <returns></returns>
        public static bool ChangePassword(string UserName, string answer, string newpassword, string oldpassword, ref string error)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).ToLower();
            answer = StrEncode.FormatStr(answer);

            newpassword = FormsAuthentication.HashPasswordForStoringInConfigFile(newpassword, "MD5");
            oldpassword = FormsAuthentication.HashPasswordForStoringInConfigFile(oldpassword, "MD5");

            //检查
            DataTable dt = DAL.Person.Account.GetAccountDetails(UserName);

            if (dt.Rows.Count == 0)
            {
                error = "用户不存在！";
                return false;
            }
            else if (dt.Rows[0]["answer"].ToString() != answer)
            {
                error = "问题答案不正确！";
                return false;
            }
            else if (dt.Rows[0]["userpwd"].ToString() != oldpassword)
            {
                error = "旧密码不正确！";
                return false;
            }

            //修改
            return DAL.Person.Account.ChangePassword(UserName, newpassword);
        }

        /// <summary>
        /// 修改存储过程密码
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="newpassword"></param>
        /// <returns></returns>
        public static bool ChangePassword(string UserName, string newpassword)
        {
            UserName = StrEncode.FormatStr(UserName).ToLower();
            string _newpassword = FormsAuthentication.HashPasswordForStoringInConfigFile(newpassword, "MD5");

            return DAL.Person.Account.ChangePassword(UserName, _newpassword);
        }

        /// <summary>
        /// 更改通行证密码
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="Password"></param>
        /// <param name="Question"></param>
        /// <param name="Answer"></param>
        /// <returns></returns>
        public static bool ChangePassword(int UserID, string Password, string Question, string Answer)
        {
            Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");
            Question = StrEncode.FormatStr(Question);
            Answer = StrEncode.FormatStr(Answer);

            return DAL.Person.Account.ChangePassword(UserID, Password, Question, Answer);
        }

        /// <summary>
        /// 更改通行证密码
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static bool ChangePassword(int UserID, string Password)
        {
            Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");

            return DAL.Person.Account.ChangePassword(UserID, Password);
        }

        /// <summary>
        /// 获取人才用户详细信息 -- 实际上是Profile
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static DataTable GetAccountDetails(string pname)
        {
            //初始化
            pname = StrEncode.FormatStr(pname).ToLower().Trim();

            return DAL.Person.Account.GetAccountDetails(pname);
        }

        /// <summary>
        /// 更改会员的帐户状态
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="Status"></param>
        public static void ChangeUserStatus(string pname, AccountStatus Status)
        {
            //初始化
            pname = StrEncode.FormatStr(pname).ToLower().Trim();

            //操作
            DAL.Person.Account.ChangeUserStatus(pname, Status);
        }

        /// <summary>
        /// 获取会员的账户状态
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="picture"></param>
        /// <returns></returns>
        public static AccountStatus GetUserStatus(string pname, ref string picture)
        {
            //初始化
            pname = StrEncode.FormatStr(pname).ToLower().Trim();

            DataTable dt = DAL.Person.Profile.PersonDetails(pname);
            if (dt.Rows.Count == 0)
            {
                DAL.Person.Profile.CreateDefaultDetails(pname, pname);
                dt = DAL.Person.Profile.PersonDetails(pname);
            }

            picture = dt.Rows[0]["picture"].ToString();
            if (dt.Rows[0]["status"] is DBNull)
            {
                return (AccountStatus)0;
            }
            else
            {
                return (AccountStatus)Convert.ToInt32(dt.Rows[0]["status"]);
            }
        }

        /// <summary>
        /// 获取会员的账户状态
        /// 使用 GetUserStatus(string pname, ref string picture)
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static AccountStatus GetUserStatus(string pname) 
        {
            //初始化
            pname = StrEncode.FormatStr(pname).ToLower().Trim();

            return DAL.Person.Account.GetUserStatus(pname);
        }

        /// <summary>
        /// 更新IP
        /// </summary>
        /// <param name="pname"></param>
        public static void UpdateIPAddress(string pname)
        {
            //初始化
            pname = StrEncode.FormatStr(pname).ToLower().Trim();
            string ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];

            DAL.Person.Account.UpdateIPAddress(pname, ip);
        }

        /// <summary>
        /// 根据 QQ Token获取个人用户
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static string GetUsernameByQQToken(string token)
        {
            //初始化
            token = StrEncode.FormatStr(token);

            return DAL.Person.Account.GetUsernameByQQToken(token);
        }

        /// <summary>
        /// 登录账户
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        /// <param name="remember"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool Signin(string UserName, string Password, bool remember, ref string message)
        {
            bool result = false;

            //检查
            UserName = StrEncode.FormatStr(UserName).ToLower().Trim();

            string PasswordDB = DAL.Person.Account.GetUserPasswordByUsername(UserName);

            if (string.IsNullOrEmpty(PasswordDB))
            {
                message = "用户不存在！";
                return false;
            }

            string item_pwd = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");

            //验证密码
            if (PasswordDB == item_pwd)
            {
                result = SaveSignInStatus(UserName, remember);
            }
            else
            {
                message = "密码错误！";
            }

            //返回
            return result;
        }

        /// <summary>
        /// 检查用户名和密码
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool CheckUserNameAndPassword(string UserName, string Password, ref string message)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).ToLower().Trim();

            //检查密码
            string PasswordDB = DAL.Person.Account.GetUserPasswordByUsername(UserName);
            if (string.IsNullOrEmpty(PasswordDB))
            {
                message = "用户不存在！";
                return false;
            }

            string item_pwd = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "MD5");

            if (PasswordDB == item_pwd)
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
        /// 登录账户-使用户名方式
        /// </summary>
        /// <param name="UserName"></param>
        static public bool Signin(string UserName)
        {
            //检查
            UserName = StrEncode.FormatStr(UserName).ToLower().Trim();

            return SaveSignInStatus(UserName, false);
        }

        /// <summary>
        /// 登录账户-使用户名方式
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="GoUrl"></param>
        static public void SigninAndGoPage(string UserName, string GoUrl)
        {
            if (Signin(UserName))
            {
                HttpContext.Current.Response.Redirect(GoUrl);
            }
        }

        /// <summary>
        /// 登录成功保存用户状态
        /// </summary>
        /// <param name="UserName"></param>
        static private bool SaveSignInStatus(string UserName, bool remember)
        {
            UserName = UserName.Trim().ToLower();

            BLL.Company.Account.SignOut();
            SignOut();
            BLL.School.Account.SignOut();

            HttpContext content = HttpContext.Current;

            HttpCookie UserCookies_Main = new HttpCookie(Config.SigInCookieName);
            UserCookies_Main["name"] = StrEncode.FormatStr(content.Server.UrlEncode(UserName)).ToLower();
            UserCookies_Main["key"] = Cookie.FormatCookie(UserName);

            if (remember)
            {
                UserCookies_Main.Expires = DateTime.Now.AddDays(365);
            }
            else
            {
                UserCookies_Main.Expires = DateTime.Now.AddDays(1);
            }

            content.Response.Cookies.Add(UserCookies_Main);
            return true;
        }

        /// <summary>
        /// 退出帐户
        /// </summary>
        public static void SignOut()
        {
            HttpCookie UserCookies_Main = new HttpCookie(Config.SigInCookieName);
            UserCookies_Main.Expires = DateTime.Now.AddMinutes(-30);
            HttpContext.Current.Response.Cookies.Add(UserCookies_Main);
        }

        /// <summary>
        /// 检测登录
        /// </summary>
        public static void CheckLogin()
        {
            if (!IsLogin())
            {
                HttpContext.Current.Response.Redirect("~/Login.aspx", true);
            }
        }

        /// <summary>
        /// 坚持Mobile登录
        /// </summary>
        public static void CheckLogin4Mobile()
        {
            if (!IsLogin())
            {
                HttpContext.Current.Response.Redirect("/m/login.aspx?returnurl=" + HttpContext.Current.Request.Url, true);
            }
        }

        /// <summary>
        /// 是否登录
        /// </summary>
        /// <returns></returns>
        public static bool IsLogin()
        {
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
                string username = content.Server.UrlDecode(content.Request.Cookies[Config.SigInCookieName]["name"]);
                string cookie = content.Server.UrlDecode(content.Request.Cookies[Config.SigInCookieName]["key"]);

                //验证UserCookie是否匹配
                if (cookie == Cookie.FormatCookie(username))
                {
                    return username;
                }
            }

            //返回
            return "";
        }


        /// <summary>
        /// 根据UserID获取账户名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static string GetUserNameByUserID(int UserID)
        {
            return DAL.Person.Account.GetUserNameByUserID(UserID);
        }

        /// <summary>
        /// 获取真实姓名
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static string GetRealnameByUsername(string pname)
        {
            pname = StrEncode.FormatStr(pname);
            return DAL.Person.Account.GetRealnameByUsername(pname);
        }

        /// <summary>
        /// 根据用户名获取该用户的唯一编号
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static int? GetUserIDByUserName(string pname)
        {
            //初始化
            pname = StrEncode.FormatStr(pname);

            return DAL.Person.Account.GetUserIDByUserName(pname);
        }

        /// <summary>
        /// 获取该账户的详细信息
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static DataTable PersonDetails(string pname)
        {
            //初始化
            pname = StrEncode.FormatStr(pname);

            return DAL.Person.Profile.PersonDetails(pname);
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
            return DAL.Person.Account.GetUserEmailByUsername(Username);
        }
    }
}
