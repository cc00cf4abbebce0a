/*
 * Counts employer replies for one job seeker: the same Person_YPmanage rows as saved positions,
 * but with whosend 'Company'.
 */
using System;
using System.Linq;
using BrivaNor.DAL.Basic;
using System.Data.SqlClient;

namespace BrivaNor.DAL.Person
{
    public class ApplyPost
    {
        #region 显示收到企业反馈的数量
        //显示收到企业反馈的数量
        public static int ApplyNum(string pname)
        {
            SqlParameter[] spm ={	
                    new SqlParameter("@pname", pname),
                    null
                                };

            // The name is passed as @pname instead of being spliced into the SQL, and when nothing
            // matches the count is 0.
            string sqlString = "select count(id) from Person_YPmanage where PersonSessName=@pname and whosend='Company'";
            return Convert.ToInt32(BrivaNor.DAL.Basic.DbHelper.ExecuteScalar(System.Data.CommandType.Text, sqlString, spm));
        }
        #endregion
    }
}
