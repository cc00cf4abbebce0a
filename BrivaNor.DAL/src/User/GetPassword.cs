/*
 * Issues and checks password recovery codes kept in the User_Getpassword table. Create stores a
 * new code with the account name and type and hands the code back through its ref parameter. Get
 * later turns a code back into that account, but only while the code is less than three days old.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.User
{
    public class GetPassword
    {
        /// <summary>
        /// 找回密码，创建code
        /// </summary>
        public static void Create(string username, Model.User.Enums.UserType user_type, ref string code)
        {
            // A GUID without its dashes gives 32 hex characters, upper-cased below, so each
            // request yields a fresh code.
            code = Guid.NewGuid().ToString().Replace("-", "");
            code = code.ToUpper();
            // The creation time comes from the database clock through getdate(), the same clock
            // Get compares against.
            string sSql = "insert into User_Getpassword (UserType,UserName,GetPasswordCode,CodeCreateTime) values (@UserType,@UserName,@GetPasswordCode,getdate()); ";
            DbParameter[] param ={
                                     new SqlParameter("@UserType",(int)user_type),
                                     new SqlParameter("@UserName",username),
									 new SqlParameter("@GetPasswordCode",code)
                                 };

            DbHelper.ExecuteNonQuery(CommandType.Text, sSql, param);
        }

        /// <summary>
        /// 根据验证码得到用户名
        /// </summary>
        public static bool Get(string code, ref string username, ref Model.User.Enums.UserType user_type)
        {
            // A code created at noon is accepted until noon three days later. The row is neither
            // deleted nor marked here, so the same code keeps working within that window.
            string sSql = "select UserName,UserType from User_Getpassword where GetPasswordCode=@GetPasswordCode and CodeCreateTime> dateadd(day,-3,getdate()); ";
            DbParameter[] param ={
									 new SqlParameter("@GetPasswordCode",code)
                                 };

            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sSql, param);
            // username and user_type are assigned only on a match. When false is returned they
            // keep whatever values the caller passed in.
            if (dt.Rows.Count > 0)
            {
                username = dt.Rows[0]["UserName"].ToString();
                user_type =(Model.User.Enums.UserType) Convert.ToInt32(dt.Rows[0]["UserType"]);
                return true;
            }

            return false;
        }
    }
}
