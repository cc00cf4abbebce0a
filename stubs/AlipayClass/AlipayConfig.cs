// Stand-in for AlipayClass.AlipayConfig of the old Alipay direct-pay helper, which no registry serves.
// The settings the admin keeps in the interBank row '支付宝' (Admin/ChinaBank.aspx: BankSH = partner,seller
// account,interface type; BankMS = key) and the site's name and address from web.config's appSettings.
using System;
using System.Configuration;
using System.Data.SqlClient;

namespace AlipayClass
{
    public class AlipayConfig
    {
        /// <summary>
        /// 合作身份者ID
        /// </summary>
        public string Partner = "";

        /// <summary>
        /// 安全检验码
        /// </summary>
        public string Key = "";

        /// <summary>
        /// 字符编码
        /// </summary>
        public string Input_charset = "utf-8";

        /// <summary>
        /// 签名方式
        /// </summary>
        public string Sign_type = "MD5";

        /// <summary>
        /// 访问模式
        /// </summary>
        public string Transport = "http";

        /// <summary>
        /// 网站商品的展示地址
        /// </summary>
        public string Show_url = ConfigurationManager.AppSettings["PageUrl"];

        /// <summary>
        /// 收款方名称
        /// </summary>
        public string Mainname = ConfigurationManager.AppSettings["PageTitle"];

        public AlipayConfig()
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["0745Job"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("select BankSH,BankMS from interBank where BankName=@name", conn);
                cmd.Parameters.AddWithValue("@name", "支付宝");
                conn.Open();
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        Partner = dr["BankSH"].ToString().Split(',')[0];
                        Key = dr["BankMS"].ToString();
                    }
                }
            }
        }
    }
}
