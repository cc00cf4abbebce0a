/*
 * Counts saved positions for one job seeker: Person_YPmanage rows that match the name and have
 * whosend 'Personfavorite'.
 */
using System;
using System.Linq;
using BrivaNor.DAL.Basic;
using System.Data.SqlClient;

namespace BrivaNor.DAL.Person
{
    public class FavoritePost
    {
        #region 显示收藏的职位数量
        //显示收藏的职位数量
        public static int GetFavoriteNum(string pname)
        {
            SqlParameter[] spm ={	
                    new SqlParameter("@pname", pname),
                    null
                                };

            // count(id) ignores null ids, and when no rows match the count is 0 rather than an
            // empty result.
            string sqlString = "select count(id) from Person_YPmanage where PersonSessName=@pname and whosend='Personfavorite'";
            return Convert.ToInt32(BrivaNor.DAL.Basic.DbHelper.ExecuteScalar(System.Data.CommandType.Text, sqlString, spm));
        }
        #endregion
    }
}
