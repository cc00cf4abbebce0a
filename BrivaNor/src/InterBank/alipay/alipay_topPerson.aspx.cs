/*
 * Pays out promotion earnings through an Alipay single transfer. For action=status it loads the
 * promote record by id, answers "1" at once if it is already paid, and otherwise marks it paid,
 * lowers its success count and saves it. Only then does it send the transfer and log it. The
 * response body is "1" when the Alipay reply message is Success, and empty otherwise.
 */
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using LitJson;
using Maticsoft.Common;
using System;
using System.Web.UI;
namespace BrivaNor.InterBank.alipay
{
    public class alipaytoPerson : System.Web.UI.Page
    {
        Class1 c1 = new Class1();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (c1.q("action") == "status")
            {
                BrivaNor.Code.promote promote = new Code.promote(int.Parse(c1.MyFormatstr(Request["id"])));
                // Status 1 means already paid out; Response.End stops the request so the same
                // record is not paid twice.
                if (promote.status == 1)
                {
                    Response.Write("1");
                    Response.End();
                }
                //提现支出
                promote.status = 1;
                //可用推广进度数
                int successCount = int.Parse(Request["money"]) * 10;
                // Each unit of money costs ten success points: money 5 removes 50, and a count of
                // 30 would fall to -20 and be clamped to 0.
                promote.successCount = promote.successCount - successCount;
                if (promote.successCount < 0)
                {
                    promote.successCount = 0;
                }
                // The record is saved as paid before the transfer runs, so a failed transfer still
                // leaves status 1 and the lowered count.
                promote.Update();
                //支付宝
                String privateKey = "YOUR_ALIPAY_APP_PRIVATE_KEY";
                string publicKey = "YOUR_ALIPAY_PUBLIC_KEY";
                // The client signs requests with RSA2 and expects JSON replies in UTF-8.
                IAopClient client = new DefaultAopClient("https://openapi.alipay.com/gateway.do", "YOUR_ALIPAY_APP_ID", privateKey, "json", "1.0", "RSA2", publicKey, "UTF-8", false);
                //转账
                AlipayFundTransToaccountTransferRequest requestAli = new AlipayFundTransToaccountTransferRequest();
                // The current time, formatted as a digit string, is used as the out_biz_no of the
                // transfer.
                string date = System.DateTime.Now.ToString("yyyyMMddHHssmm");
                string alipay = c1.MyFormatstr(Request["alipay"]);
                string money = c1.MyFormatstr(Request["money"]);
                // The JSON is built by string concatenation, so alipay and money go in exactly as
                // MyFormatstr returns them.
                requestAli.BizContent = "{" +
                    "\"out_biz_no\":\"" + date + "\"," +
                    "\"payee_type\":\"ALIPAY_LOGONID\"," +
                    "\"payee_account\":\"" + alipay + "\"," +
                    "\"amount\":\"" + money + "\"," +
                    "\"remark\":\"转账备注\"" +
                  "}";
                // The attempt is logged before it runs, so the log also records transfers that
                // later fail.
                TextFile.writeLog("~/Admin/Person/promote.txt", "支付宝 " + date + " 单笔转账到账户：" + alipay + "，金额：" + money);
                AlipayFundTransToaccountTransferResponse responseAli = client.Execute(requestAli);
                //返回的支付宝系统的json
                JsonData json = JsonMapper.ToObject(responseAli.Body);
                // Reads msg from the transfer response node; the check below ignores case, so any
                // casing of "Success" counts.
                string result = json["alipay_fund_trans_toaccount_transfer_response"]["msg"].ToString();
                if (result.ToLower() == ("Success").ToLower())
                {
                    Response.Write("1");
                    Response.End();
                }
            }
        }
    }
}
