/*
 * Answers whether a mobile number is already recorded in Person_Basemeans, and inserts new login
 * rows into Person_Login, either with a security question and answer or without them. The two
 * lookups run the same query against the Mobile column and differ only in the parameter name. Both
 * inserts set regtime and LoginTime from the database server clock through getdate(), so the
 * registration time and the first login time start out equal.
 */
using System;
using System.Linq;
using BrivaNor.Model.Person.Resume;
using BrivaNor.Model.Person;
using System.Data;
using BrivaNor.DAL.Basic;
using System.Data.SqlClient;

namespace BrivaNor.DAL.Person
{
    public partial class Account
    {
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
            // top 1 is enough because only the existence of a row matters. The result is true for
            // one match or many, and false for none.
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
            // The password value goes into userpwd exactly as it was passed; nothing in this
            // method changes it.
            string sql = "insert into Person_Login (username,userpwd,regtime,question,answer,IPAdd,LoginTime) values (@username,@userpwd,getdate(),@question,@answer,@IPAdd,getdate());";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);  //执行插入操作
            // True is returned whenever ExecuteNonQuery returns. The affected row count it reports
            // is not checked, so the result does not confirm that a row was written.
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
            // This is the same insert without question and answer, which are left to the table's
            // defaults. The result is likewise true once the call returns.
            string sql = "insert into Person_Login (username,userpwd,regtime,IPAdd,LoginTime) values (@username,@userpwd,getdate(),@IPAdd,getdate());";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);  //执行插入操作
            return true;
        }
    }
}
