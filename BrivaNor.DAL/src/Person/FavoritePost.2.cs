/*
 * Counts the Person_YPmanage rows for one person whose whosend value is 'Personfavorite'.
 * ApplyPost.ApplyNum counts the same table with a different whosend filter.
 */
using System;
using System.Linq;
using System.Data;
using BrivaNor.DAL.Basic;
using System.Data.SqlClient;

namespace BrivaNor.DAL.Person
{
    public class FavoritePost
    {
        /// <summary>
        /// 得到收藏数量
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static int GetFavoriteNum(string pname)
        {
            SqlParameter[] parameters = new SqlParameter[2];
            parameters[0] = new SqlParameter("@pname",pname);
            string sql = "select count(id) from Person_YPmanage where PersonSessName=@pname and whosend='Personfavorite'";
            // With no matching rows, count(id) returns 0, which Convert.ToInt32 passes through
            // unchanged.
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, sql, parameters));
        }
    }
}
