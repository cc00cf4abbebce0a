// Stand-in for HHLimit.SMS of the HHLimit library, which can't be had: the SMS quota.
// GetResponse takes the messages a company is about to send off its SMS quota (Company_Login.SMSCount,
// which the admin sets and Company/SendSMS.aspx shows) and answers "ok" when the quota covered them.
using System;
using System.Configuration;
using System.Data.SqlClient;

namespace HHLimit
{
    public class SMS
    {
        /// <summary>
        /// 扣除企业的短信条数
        /// </summary>
        /// <param name="user">企业用户名</param>
        /// <param name="count">本次发送的短信条数</param>
        /// <returns>扣除成功返回 ok，否则返回原因</returns>
        public static string GetResponse(string user, int count, string arg3, string arg4)
        {
            if (string.IsNullOrEmpty(user) || count <= 0)
            {
                return "参数错误";
            }
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["0745Job"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("update Company_Login set SMSCount=SMSCount-@count where qyname=@name and SMSCount>=@count", conn);
                cmd.Parameters.AddWithValue("@count", count);
                cmd.Parameters.AddWithValue("@name", user);
                conn.Open();
                if (cmd.ExecuteNonQuery() > 0)
                {
                    return "ok";
                }
            }
            return "短信条数不足";
        }
    }
}
