// Stand-in for Aop.Api.Response.AlipayFundTransToaccountTransferResponse of the Alipay open-platform SDK,
// which no registry serves: the answer to a transfer, read by its json Body.
using System;

namespace Aop.Api.Response
{
    public class AlipayFundTransToaccountTransferResponse : AopResponse
    {
    }
}
