/*
 * Static data-access methods for employer accounts. Each one binds its arguments as SqlParameters
 * and sends one text command through DbHelper. Login data lives in Company_Login, keyed by qyname
 * and a numeric id. Profile data lives in Company_Basemeans, keyed by pname. The same login name
 * goes into both columns and links the two tables. Registration inserts the login row, the profile
 * row and a mapkey row in one batch, and the longer CreateAccount overload then updates that
 * profile row. No state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
namespace BrivaNor.DAL.Company
{
    public class Account
    {

        #region 删除雇主

        public static void Delete(string pname)
        {
            SqlParameter[] param ={                                  
                                  new SqlParameter("@pname",pname)                                 
                                  };

            DbHelper.ExecuteNonQuery(CommandType.Text, @"delete from Company_Login where qyname=@pname;
            delete from Company_Basemeans where pname=@pname;
            delete from invite_info where qyname=@pname;
            delete from qygoldmanage where qyname=@pname;
            delete from [Person_YPmanage] where CompanySessName=@pname", param);
        }


        #endregion



        /// <summary>
        /// Looks the account up by login name. Returns true when at least one row was updated, and
        /// false when no Company_Login row has that qyname.
        /// </summary>
        public static bool ChangePassword(string pname, string password)
        {
            SqlParameter[] param ={                
                                  new SqlParameter("@pname",pname),
                                  new SqlParameter("@password",password)
                                  };
            
            return DbHelper.ExecuteNonQuery(CommandType.Text, @"update [Company_Login] set qypwd=@password where qyname=@pname",param) > 0;  
        }
        //修改密码及提示问题答案
        public static bool ChangePassword(int UserID, string Password,string Question,string Answer)
        {
            // Keyed by the numeric id rather than the name, and writes the password, question and
            // answer in one update. Returns false when no row has that id.
            SqlParameter[] param ={                
                                  new SqlParameter("@UserID",UserID),
                                  new SqlParameter("@password",Password),
                                  new SqlParameter("@question", Question),
                                  new SqlParameter("@answer", Answer)
                                  };

            return DbHelper.ExecuteNonQuery(CommandType.Text, @"update [Company_Login] set qypwd=@password,answer=@answer,question=@question where id=@UserID", param) > 0;
        }
        //修改密码
        public static bool ChangePassword(int UserID, string Password)
        {
            // Same id-keyed update as the overload above, but only qypwd changes; question and
            // answer stay as they were.
            SqlParameter[] param ={                
                                  new SqlParameter("@UserID",UserID),
                                  new SqlParameter("@password",Password)                                  
                                  };

            return DbHelper.ExecuteNonQuery(CommandType.Text, @"update [Company_Login] set qypwd=@password where id=@UserID", param) > 0;
        }


        /// <summary>
        /// 获取查看后台雇主账户信息
        /// </summary>
        /// <param name="pname">查看的雇主账户</param>
        /// <returns>账户信息表</returns>
        public static DataTable GetAccountDetails(string pname)
        {
            // Returns every Company_Login column; the table is empty when the name does not exist.
            SqlParameter[] param ={                                  
                                  new SqlParameter("@pname",pname)                                 
                                  };
            return DbHelper.ExecuteTable(CommandType.Text, "select * from [Company_Login] where qyname=@pname", param);
        }

        /// <summary>
        /// 通过用户名获取密码
        /// </summary>
        /// <param name="Username">用户名</param>
        /// <returns>字符串型密码</returns>
        public static string GetUserPasswordByUsername(string Username)
        {
            SqlParameter[] parameter ={                
                                  new SqlParameter("@Username",Username)                                  
                                  };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select qypwd,qyname from [Company_Login] where QYName = @Username", parameter);
            // The database may match a qyname that differs from the argument, for example in
            // letter case or trailing spaces, depending on its collation. The C# == check is
            // ordinal, so a stored "Abc" looked up with "abc" returns String.Empty, the same
            // result as no row at all.
            if (dt.Rows.Count > 0 && dt.Rows[0]["qyname"].ToString() == Username)
                return dt.Rows[0]["qypwd"].ToString();
            else
                return String.Empty;
        }
        //获取账号登录邮箱
        public static string GetUserEmailByUsername(string Username)
        {
            SqlParameter[] parameter ={
                                  new SqlParameter("@pname",Username)
                                  };
            // The email is read from the profile table, not Company_Login. The short CreateAccount
            // fills qyemail with the username, and the long overload overwrites it with the Email
            // argument.
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select qyemail from [Company_Basemeans] where pname = @pname", parameter);
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0].ToString();
            else
                return String.Empty;
        }
        //通过用户ID获得用户名
        public static string GetUserNameByUserID(int UserID)
        {
            SqlParameter[] parameter ={                
                                  new SqlParameter("@UserID",UserID)                                  
                                  };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select qyname from [Company_Login] where id = @UserID", parameter);
            // Uses the first column of the first row; returns String.Empty when the id matches
            // nothing.
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0].ToString();
            else
                return String.Empty;
        }

        //通过用户名获得用户ID
        public static int? GetUserIDByUserName(string UserName)
        {
            SqlParameter[] parameter ={                
                                  new SqlParameter("@UserName",UserName)                                  
                                  };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select id from [Company_Login] where qyname = @UserName", parameter);
            // Returns null instead of 0 when no row matches, so callers can tell a missing account
            // apart from an id value.
            if (dt.Rows.Count > 0)
                return Convert.ToInt32(dt.Rows[0][0]);
            else
                return null;
        }

        public static string GetCompanyNameByUsername(string UserName)
        {
            SqlParameter[] parameter ={                
                                  new SqlParameter("@UserName",UserName)                                  
                                  };
            // In Company_Basemeans, qyname holds the company name, which the long CreateAccount
            // writes; it is not the login name used as qyname in Company_Login. The short overload
            // alone does not set this column.
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select qyname from [Company_Basemeans] where pname = @UserName", parameter);
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0].ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// 通过提示问题及答案判断是否存在该用户
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="Question">提示问题</param>
        /// <param name="Answer">问题答案</param>
        /// <returns>bool</returns>
        public static bool UserExist(string UserName, string Question, string Answer)
        {
            SqlParameter[] parameter ={                
                                  new SqlParameter("@UserName",UserName),
                                  new SqlParameter("@Question",Question),
                                  new SqlParameter("@Answer",Answer)
                                  };
            // All three values must match on the same row, and the comparison is done by the
            // database. A wrong question or answer gives the same false as an unknown user.
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 1 * from Company_Login where qyname=@UserName and question=@Question and answer=@Answer", parameter);
            if (dt.Rows.Count <= 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检测是否存在该用户
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <returns>bool</returns>
        public static bool UserExist(string UserName)
        {
            SqlParameter[] parameter ={                
                                  new SqlParameter("@UserName",UserName)                                  
                                  };
            // Existence check only; top 1 stops at the first matching row.
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 1 * from Company_Login where qyname=@UserName", parameter);
            if (dt.Rows.Count <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 联系人手机是否已被注册
        /// </summary>
        public static bool PhoneExist(string Mobile)
        {
            SqlParameter[] parameter ={
                                  new SqlParameter("@Mobile",Mobile)
                                  };
            // Checks the contact mobile stored in the profile table, the column the long
            // CreateAccount fills from Phone.
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 1 * from Company_Basemeans where qylxmobile=@Mobile", parameter);
            return dt.Rows.Count > 0;
        }

        //检查雇主是否有效
        public static bool IsPassed(string UserName)
        {
            SqlParameter[] parameter ={                
                                  new SqlParameter("@UserName",UserName)                                  
                                  };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select isPast from Company_Login where qyname=@UserName", parameter);
            if (dt.Rows.Count > 0)
            {
                // Only the exact text "未通过" counts as not passed. Any other value counts as
                // passed, including a DBNull, whose ToString is empty, and the integer ispast
                // written at registration. An unknown user falls through to false below.
                if (dt.Rows[0]["isPast"].ToString() == "未通过")
                    return false;
                else
                    return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 注册雇主，连同注册表单的联系人手机、邮箱、公司名称和联系人
        /// </summary>
        public static bool CreateAccount(string username, string password, string Phone, string Email, string CompanyName, string lxr, string IPAdd, int ispast, string baoCount)
        {
            // The base insert must run first, because the update below targets the
            // Company_Basemeans row that this call creates. In the other order the update would
            // match no row. The inner return value and the affected-row count are not checked, so
            // the method returns true whenever no exception is thrown.
            CreateAccount(username, password, IPAdd, ispast, baoCount);
            SqlParameter[] param ={
                                  new SqlParameter("@username",username),
                                  new SqlParameter("@Phone",Phone),
                                  new SqlParameter("@Email",Email),
                                  new SqlParameter("@CompanyName",CompanyName),
                                  new SqlParameter("@lxr",lxr)
                                  };
            // Overwrites qyemail, which the insert had set to the username, and sets the company
            // name, contact and mobile on the profile row.
            DbHelper.ExecuteNonQuery(CommandType.Text, "update [Company_Basemeans] set qylxmobile=@Phone,qyemail=@Email,qyname=@CompanyName,qylxr=@lxr where pname=@username", param);
            return true;
        }

        public static bool CreateAccount(string username, string password,string IPAdd,int ispast,string baoCount)
        {
            // Question and answer start as empty strings, and the profile email starts as the
            // username. piczp and famous start at 0, the ordinary-member values given in the
            // comments below.
            SqlParameter[] param ={                
                                  new SqlParameter("@username",username),
                                  new SqlParameter("@userpwd",password),
                                  new SqlParameter("@question",""),
                                  new SqlParameter("@answer",""),
                                  new SqlParameter("@IPAdd",IPAdd),
                                  new SqlParameter("@ispast",ispast),
                                  new SqlParameter("@baoCount",baoCount),
                                  new SqlParameter("@email",username),  //账户注册邮箱                                
                                  new SqlParameter("@piczp",(object)0),  //普通企业
                                  new SqlParameter("@famous",(object)0)   // 0 = 合格会员   1 = 知名企业
                                  };
            // One batch of three inserts. Company_Login gets regtime and serverTime from the
            // server clock, fixed service-plan literals, and empty HostName and HostClass.
            // Company_Basemeans gets the same ispast, up_time and overtime both set to now, and a
            // default ShoworDisable list. The last insert adds a mapkey row for the same username.
            DbHelper.ExecuteNonQuery(CommandType.Text, @"insert into [Company_Login] (qyname, qypwd, regtime, question, answer, isPast, IPAdd, baoTimeType, baoTime, baoCount, HostName, HostClass, serverTime)
            values (@username,@userpwd,getdate(),@question,@answer,@ispast,@IPAdd,'普通服务','1',@baoCount,'','',getdate());
            
            insert into [Company_Basemeans] (pname,qyimg,qylxbm,qylookcount,isPast,piczp,famous,up_time,overtime,qyemail,ShoworDisable)
            values (@username,'','人力部','0',@ispast,@piczp,@famous,getdate(),getdate(),@email,'s_lxdh,s_email');
            
            
            insert into [mapkey] (username) values (@username)", param);          
            
            // Returns true regardless of how many rows were inserted; only an exception signals
            // failure.
            return true;
            
        }
    }
}
