/*
 * Reads a company's text message balance from Company_Login and reads or writes its smsSwitch
 * setting in Company_Basemeans, all keyed by the company name passed as pname. The balance is
 * returned as an int, and the switch is a string passed through unchanged in both directions.
 */
using System;
using System.Linq;
using BrivaNor.Model.Company;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using System.Data;

namespace BrivaNor.DAL.Company
{
    public class SMS
    {
        /// <summary>
        /// 取短信余额
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static int GetRemain(string pname)
        {
            SqlParameter[] arParms = {
                                      new SqlParameter("@pname",pname)
                                  };
            // The outer select always yields one row. When no company matches, the subquery is
            // NULL and isnull turns it into 0, so an unknown pname reads as a balance of 0.
            string str = "select isnull((select SMSCount from Company_Login where qyname=@pname),0)";
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, str, arParms));
        }
        /// <summary>
        /// 取短信设定
        /// </summary>
        /// <param name="pname"></param>
        public static string GetSMSSettings(string pname)
        {
            SqlParameter[] arParms = {
                                      new SqlParameter("@pname",pname)
                                  };
            string str = "select smsSwitch from Company_Basemeans where pname=@pname";
            return Convert.ToString(DbHelper.ExecuteScalar(CommandType.Text, str, arParms));
        }
        /// <summary>
        /// 更新短信设定
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="settings"></param>
        public static void UpdateSMSSettings(string pname,string settings)
        {
            SqlParameter[] arParms = {
                                      new SqlParameter("@pname",pname),
                                      new SqlParameter("@settings",settings)
                                  };
            // settings is written exactly as given, with no check on its value.
            string str = "update Company_Basemeans set smsSwitch=@settings where pname=@pname";
            DbHelper.ExecuteNonQuery(CommandType.Text, str, arParms);
        }
    }
}
