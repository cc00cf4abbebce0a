using System;
using System.Linq;
using BrivaNor.Model.Person.Resume;
using BrivaNor.Model.Person;
using BrivaNor.Model.Common;
using System.Data;
using BrivaNor.DAL.Basic;
using System.Data.SqlClient;

namespace BrivaNor.DAL.Person
{
    public class Account
    {
        /// <summary>
        /// 根据用户名删除账户
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static bool Delete(string UserName)
        {
            SqlParameter[] parameters ={
                                          new SqlParameter("@UserName",UserName)
                                      };
            string sql = "delete from [Person_Basemeans] where pname=@UserName;delete from [Person_Login] where username=@UserName;"
                        +"delete from [WillJob] where pname=@UserName;"//刪除簡歷
                        +"delete from [Person_YPmanage] where PersonSessName=@UserName";//刪除簡歷關聯表
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
            return true;
        }

        /// <summary>
        /// 根据用户名改变密码
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static bool ChangePassword(string pname, string password)
        {
            SqlParameter[] parameters =
                                       {
                                            new SqlParameter("@pname",pname),
                                            new SqlParameter("@password",password)
                                       };
            string sql = "update [Person_Login] set userpwd=@password where username=@pname";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
            return true;
        }
        /// <summary>
        /// 根据用户ID改变密码
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static bool ChangePassword(int UserID, string Password)
        {
            SqlParameter[] parameters =
                                        {
                                            new SqlParameter ("@UserID",UserID),
                                            new SqlParameter("@Password",Password)
                                        };
            string sql = "update [Person_Login] set userpwd=@password where id=@UserID";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
            return true;
        }
        /// <summary>
        /// 根据用户ID改变密码并更改密码验证方式
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="Password"></param>
        /// <param name="Question"></param>
        /// <param name="Answer"></param>
        /// <returns></returns>
        public static bool ChangePassword(int UserID, string Password, string Question, string Answer)
        {
            SqlParameter[] parameters =
                                        {
                                            new SqlParameter ("@UserID",UserID),
                                            new SqlParameter("@Password",Password),
                                            new SqlParameter("@Question",Question),
                                            new SqlParameter("@Answer",Answer)
                                        };
            string sql = "update [Person_Login] set userpwd=@password,question=@Question,answer=@Answer where  id=@UserID";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
            return true;
        }
        /// <summary>
        /// 根据用户名获得用户详细信息
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static DataTable GetAccountDetails(string pname)
        {
            SqlParameter[] parameters ={
                                          new SqlParameter("@pname",pname)
                                      };
            string sql = "select * from [Person_Login] where username=@pname";
            return DbHelper.ExecuteTable(CommandType.Text, sql, parameters);

        }
        /// <summary>
        /// 更改账户状态
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="Status"></param>
        public static void ChangeUserStatus(string pname,Model.Person.Resume.Enums.AccountStatus Status)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@pname",pname),
                new SqlParameter("@Status",(int)Status)
            };
            string sql = "update Person_Basemeans set status=@Status where pname=@pname";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters).ToString();
        }
        /// <summary>
        /// 获得账户状态
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public static Model.Person.Resume.Enums.AccountStatus GetUserStatus(string username)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@username",username)
            };
            string sql = "select Status from Person_Login a left join Person_Basemeans b on a.username=b.pname where a.username=@username";
            return (Model.Person.Resume.Enums.AccountStatus)(Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, sql, parameters)));
        }
        /// <summary>
        /// 根据用户名得到邮箱
        /// </summary>
        /// <param name="Username"></param>
        /// <returns></returns>
        public static string GetUserEmailByUsername(string Username)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@pname",Username)
            };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select Email from [Person_Basemeans] where pname = @pname", parameters);
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0].ToString();
            return "";
        }
        /// <summary>
        /// 获取IP
        /// </summary>
        /// <param name="username"></param>
        /// <param name="ip"></param>
        public static void UpdateIPAddress(string username, string ip)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@username",username),
                new SqlParameter("@ip",ip)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, "update Person_Login set IPAdd=@ip where username=@username", parameters);
        }
        /// <summary>
        /// 根据QQToken获取用户名
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static string GetUsernameByQQToken(string token)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@token",token)
            };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select username from Person_Login where token=@token", parameters);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["username"].ToString();
            }
            return "";
        }
        /// <summary>
        /// 根据用户名得到密码
        /// </summary>
        /// <param name="Username"></param>
        /// <returns></returns>
        public static string GetUserPasswordByUsername(string Username)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@username",Username)
            };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select userpwd,username from [Person_Login] where username = @username", parameters);
            if (dt.Rows.Count > 0 && dt.Rows[0]["username"].ToString() == Username)
                return dt.Rows[0]["userpwd"].ToString();
            return "";
        }
        /// <summary>
        ///  检测指定用户名的用户是否存在
        /// </summary>
        /// <param name="UserName">需要检测的用户名</param>
        /// <param name="Question">需要检测的密保问题</param>
        /// <param name="Answer">需要检测的密保答案</param>
        public static bool UserExist(string UserName, string Question, string Answer)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@UserName",UserName),
                new SqlParameter("@Question",Question),
                new SqlParameter("@Answer",Answer)
            };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 1 * from Person_Login where username=@UserName and question=@Question and answer=@Answer", parameters);
            if (dt.Rows.Count > 0)
                return true;
            return false;
        }
        /// <summary>
        ///  检测指定用户名的用户是否存在
        /// </summary>
        /// <param name="UserName">需要检测的用户名</param>
        public static bool UserExist(string UserName)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@UserName",UserName)
            };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 1 * from Person_Login where username=@UserName ", parameters);
            if (dt.Rows.Count > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 判断邮箱是否重复
        /// </summary>
        /// <param name="Email"></param>
        /// <returns></returns>
        public static bool EmailExist(string Email)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@Mobile",Email)
            };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 1 * from Person_Basemeans where Email=@Mobile ", parameters);
            if (dt.Rows.Count > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 判断手机号是否重复
        /// </summary>
        /// <param name="Mobile"></param>
        /// <returns></returns>
        public static bool MobileExist(string Mobile)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@Mobile",Mobile)
            };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 1 * from Person_Basemeans where Mobile=@Mobile ", parameters);
            if (dt.Rows.Count > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 判断用户电话是否已经重复
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public static bool isPhoneExist(string phone)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@arg",phone)
            };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 1 * from Person_Basemeans where Mobile=@arg", parameters);
            if (dt.Rows.Count > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 通过用户名得到ID
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static int? GetUserIDByUserName(string UserName)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@UserName",UserName ?? "")
            };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select id from [Person_Login] where username = @UserName", parameters);
            if (dt.Rows.Count > 0)
                return Convert.ToInt32(dt.Rows[0][0]);
            return null;
        }
        /// <summary>
        /// 通过Pname查找真实姓名
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static string GetRealnameByUsername(string UserName)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@UserName",UserName ?? "")
            };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select realname from [Person_Basemeans] where pname = @UserName", parameters);
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0].ToString();
            return "";
        }

        /// <summary>
        /// 通过用户ID得到用户名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static string GetUserNameByUserID(int UserID)
        {
            DataTable dt = DbHelper.ExecuteTable("select username from [Person_Login] where id = " + UserID);
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0].ToString();
            return "";
        }

        /// <summary>
        /// 创建普通用户
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="password">密码</param>
        /// <param name="question">用户验证问题</param>
        /// <param name="answer">用户验证答案</param>
        /// <param name="IPAdd">用户注册IP</param>
        /// <returns>影响行数</returns>
        public static bool CreateAccount(string username, string password, string question, string answer, string IPAdd)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@username",username),
                new SqlParameter("@userpwd",password),
                new SqlParameter("@question",question),
                new SqlParameter("@answer",answer),
                new SqlParameter("@IPAdd",IPAdd)
            };
            string sql = "insert into Person_Login (username,userpwd,regtime,question,answer,IPAdd,LoginTime) values (@username,@userpwd,getdate(),@question,@answer,@IPAdd,getdate());";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);  //执行插入操作
            return true;
        }
        /// <summary>
        /// 创建普通用户
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="password">密码</param>
        /// <param name="IPAdd">用户注册IP</param>
        /// <returns>影响行数</returns>
        public static bool CreateAccount(string username, string password, string IPAdd)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@username",username),
                new SqlParameter("@userpwd",password),
                new SqlParameter("@IPAdd",IPAdd)
            };
            string sql = "insert into Person_Login (username,userpwd,regtime,IPAdd,LoginTime) values (@username,@userpwd,getdate(),@IPAdd,getdate());";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);  //执行插入操作
            return true;
        }
    }
}
