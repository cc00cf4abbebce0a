/*
 * Handles an admin "status" request for one promote record: it marks the record processed, lowers
 * its successCount by ten per unit of money, saves it, then sends one Alipay transfer of that
 * money to the logon ID in the "alipay" parameter and answers "1" when Alipay reports success.
 * Requests with any other action produce no output.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using LitJson;
using Maticsoft.Common;
using BrivaNor.Code;
using System.Net.Mail;


namespace BrivaNor.InterBank.alipay
{
    public class alipaytoPerson : System.Web.UI.Page
    {
        #region 变量
        Class1 c1 = new Class1();
       #endregion

        protected void Page_Load(object sender, EventArgs e)
        {

            if (c1.q("action") == "status")
            {


                string id = c1.MyFormatstr(Request["id"]);

                // int.Parse throws if the formatted id is not a whole number; the money parameter
                // below is parsed the same way.
                promote m = new promote(int.Parse(id));
                //判断当前是否处于已处理状态
                if (m.status == 1)
                {
                    // A record already at status 1 answers "1" and Response.End stops the request,
                    // so a repeated call for the same id sends no second transfer.
                    Response.Write("1"); 
                    Response.End();
              
                }
                // Status is set and saved before the transfer is sent, so the record counts as
                // handled even if the Alipay call later fails.
                m.status = 1;
                //更新会员数量

                int zs = int.Parse(Request["money"]) * 10;
                m.successCount = m.successCount - zs;
                // Example: money 5 gives 50; with successCount 30 the result -20 is clamped to 0.
                if (m.successCount < 0)
                {

                    m.successCount = 0;
                
                }
                bool b = m.Update();


                string app_private_key = "YOUR_APP_PRIVATE_KEY";
                string alipaypublicKey = "YOUR_ALIPAY_PUBLIC_KEY";

                IAopClient client = new DefaultAopClient("https://openapi.alipay.com/gateway.do", "YOUR_APP_ID", app_private_key, "json", "1.0", "RSA2", alipaypublicKey, "UTF-8", false);
                AlipayFundTransToaccountTransferRequest requestpay = new AlipayFundTransToaccountTransferRequest();


                string tn=DateTime.Now.ToString("yyyyMMddHHssmm");
                string logid = c1.MyFormatstr(Request["alipay"]);
                string money = c1.MyFormatstr(Request["money"]);

                JsonData bizContent = new JsonData();
                // out_biz_no is the timestamp string built from the request time above.
                bizContent["out_biz_no"] = tn;
                bizContent["payee_type"] = "ALIPAY_LOGONID";
                bizContent["payee_account"] = logid;
                bizContent["amount"] = money;
                bizContent["remark"] = "转账备注";
                requestpay.BizContent = bizContent.ToJson();




                //日志
                Maticsoft.Common.TextFile.writeLog("~/Admin/Person/promote.txt", "支付宝 " + tn + " 单笔转账到账户：" + logid + "，金额：" + money);
             


                AlipayFundTransToaccountTransferResponse responsepay = client.Execute(requestpay);
              
                JsonData jsondata = JsonMapper.ToObject(responsepay.Body);
                string ret = jsondata["alipay_fund_trans_toaccount_transfer_response"]["msg"].ToString();
              
                // Only a "success" msg, in any letter case, writes "1"; any other reply leaves the
                // response empty.
                if (ret.ToLower() == "success")
                {
                    
                    Response.Write("1");
                    Response.End();
              
                

                }
              

                   


            
            }
        
        }
   }
     

}
