// Stand-in for Aop.Api.Request.AlipayFundTransToaccountTransferRequest of the Alipay open-platform SDK, which
// no registry serves: a transfer to an Alipay account, its details as json in BizContent.
using System;
using Aop.Api.Response;

namespace Aop.Api.Request
{
    public class AlipayFundTransToaccountTransferRequest : IAopRequest<AlipayFundTransToaccountTransferResponse>
    {
        /// <summary>
        /// 业务参数 json：out_biz_no、payee_type、payee_account、amount、remark
        /// </summary>
        public string BizContent { get; set; }

        public string GetApiName()
        {
            return "alipay.fund.trans.toaccount.transfer";
        }
    }
}
