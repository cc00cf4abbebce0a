/*
 * Reads the registration notice for job seekers from Page_Basemeans, where readobject is 'Person',
 * and returns it as a string.
 */
using System.Linq;
using BrivaNor.DAL.Basic;
using System.Data.SqlClient;

namespace BrivaNor.DAL.Person
{
    public class Settings
    {
        #region 注册须知
        /// <summary>
        /// 获取注册须知
        /// </summary>
        /// <returns></returns>
        public static string GetRegisterReadMe()
        {
            // The filter value is fixed in the SQL text, so no parameters are passed.
            string sqlString = "select regreadme from [Page_Basemeans] where readobject='Person'";
            return BrivaNor.DAL.Basic.DbHelper.ExecuteScalar(System.Data.CommandType.Text, sqlString).ToString();
        }
        #endregion
    }
}
