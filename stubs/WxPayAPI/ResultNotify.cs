// Stand-in for WxPayAPI.ResultNotify of the WeChat Pay sample SDK, which no registry serves: it takes the
// payment notice posted to the page and answers with the reply for the payment server. Billing stand-in:
// a notice could only be trusted once WeChat Pay confirmed the order, and no host is asked here, so every
// notice is answered FAIL (unpaid) and the page credits nothing.
using System;
using System.IO;
using System.Web.UI;

namespace WxPayAPI
{
    public class ResultNotify
    {
        private Page page;

        public ResultNotify(Page page)
        {
            this.page = page;
        }

        /// <summary>
        /// 处理支付结果通知，返回给微信支付的应答
        /// </summary>
        public WxPayData ProcessNotify2()
        {
            string notice;
            using (StreamReader reader = new StreamReader(page.Request.InputStream))
            {
                notice = reader.ReadToEnd();
            }
            WxPayData res = new WxPayData();
            res.SetValue("return_code", "FAIL");
            res.SetValue("return_msg", notice.Trim() == "" ? "回调数据为空" : "订单无法向微信支付核实，按未支付处理");
            return res;
        }
    }
}
