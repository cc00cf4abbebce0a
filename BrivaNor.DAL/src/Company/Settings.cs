/*
 * Reads the company registration terms, which are the regreadme value of the Page_Basemeans row
 * whose readobject is 'Company', and returns them as text by calling ToString on DbHelper's scalar
 * result.
 */
using System.Linq;
using BrivaNor.Model.Company;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using System.Data;

namespace BrivaNor.DAL.Company
{
    public class Settings
    {
        /// <summary>
        /// 取注册条文
        /// </summary>
        /// <returns></returns>
        public static string GetRegisterReadMe()
        {
            string str = "select regreadme from [Page_Basemeans] where readobject='Company'";
            return DbHelper.ExecuteScalar(CommandType.Text, str).ToString();
        }
        
    }
}
