/*
 * Reads the company registration notice, the regreadme column of the Page_Basemeans row whose
 * readobject is 'Company', and returns it as a string.
 */
using System;
using System.Data;
using System.Data.Common;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.School
{
    public class Settings
    {
        /// <summary>
        /// 得到会员注册阅读
        /// </summary>
        public static string GetRegisterReadMe()
        {
            string sql = "select regreadme from [Page_Basemeans] where readobject='Company'";
            Object value = DbHelper.ExecuteScalar(CommandType.Text, sql);
            return value.ToString();
        }
    }
}
