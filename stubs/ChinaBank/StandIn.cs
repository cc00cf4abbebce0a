// Stand-in for the online bank (网银在线) that InternetBank.aspx posts its order to, which can't be reached here.
// Billing stand-in: every order is answered unpaid. It takes the order form (v_mid, v_oid, v_amount, v_moneytype,
// v_url, remark1, remark2) and sends the browser back to v_url with the bank's answer, posted as the bank does:
// v_oid, v_pstatus = 30 (unpaid; 20 would be paid), v_pstring, v_pmode, v_amount, v_moneytype, remark1, remark2 and
// v_md5str = MD5(v_oid + v_pstatus + v_amount + v_moneytype + key) in upper case. The merchant and its key are the
// site's own: the interBank row '网银在线' (BankSH = merchant id v_mid, BankMS = key); another merchant is refused.
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace ChinaBank
{
    public class StandIn : IHttpHandler
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            HttpRequest request = context.Request;
            HttpResponse response = context.Response;
            string key = null;
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["0745Job"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("select BankMS from interBank where BankName=@name and BankSH=@mid", conn);
                cmd.Parameters.AddWithValue("@name", "网银在线");
                cmd.Parameters.AddWithValue("@mid", request.Form["v_mid"] ?? "");
                conn.Open();
                key = cmd.ExecuteScalar() as string;
            }
            string url = request.Form["v_url"];
            if (key == null || string.IsNullOrEmpty(url))
            {
                response.StatusCode = 400;
                response.Write("unknown merchant (v_mid) or no v_url");
                return;
            }

            string oid = request.Form["v_oid"] ?? "", amount = request.Form["v_amount"] ?? "", moneytype = request.Form["v_moneytype"] ?? "";
            string status = "30";
            string sign;
            using (MD5 md5 = MD5.Create())
            {
                sign = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(oid + status + amount + moneytype + key))).Replace("-", "");
            }
            string[] answer = { "v_oid", oid, "v_pstatus", status, "v_pstring", "支付失败", "v_pmode", "网银在线",
                "v_amount", amount, "v_moneytype", moneytype, "remark1", request.Form["remark1"] ?? "", "remark2", request.Form["remark2"] ?? "", "v_md5str", sign };
            StringBuilder html = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\" /><title>网银在线</title></head><body>"
                + "<p>订单 " + HttpUtility.HtmlEncode(oid) + " 未支付。</p><form method=\"post\" action=\"" + HttpUtility.HtmlAttributeEncode(url) + "\">");
            for (int i = 0; i < answer.Length; i += 2)
            {
                html.Append("<input type=\"hidden\" name=\"" + answer[i] + "\" value=\"" + HttpUtility.HtmlAttributeEncode(answer[i + 1]) + "\" />");
            }
            html.Append("<input type=\"submit\" value=\"返回商户\" /></form><script>document.forms[0].submit();</script></body></html>");
            response.ContentType = "text/html";
            response.Write(html.ToString());
        }
    }
}
