/*
 * Counts the Person_YPmanage rows for one person whose whosend value is 'Company', converting the
 * scalar query result to an int.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.Person
{
    public class ApplyPost
    {
        /// <summary>
        /// 得到投递数量
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static int ApplyNum(string pname)
        {
            SqlParameter[] parameters = new SqlParameter[2];
            parameters[0] = new SqlParameter("@pname",pname);
            string sql = "select count(id) from Person_YPmanage where PersonSessName=@pname and whosend='Company'";
            // count(id) never yields NULL, so a person with no matching rows gets 0.
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, sql, parameters));
        }

    }
}
