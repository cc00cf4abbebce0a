// Stand-in for Aop.Api.IAopClient, IAopRequest and AopResponse of the Alipay open-platform SDK, which no
// registry serves: a client runs a request and hands back the response the request names.
using System;

namespace Aop.Api
{
    public interface IAopClient
    {
        T Execute<T>(IAopRequest<T> request) where T : AopResponse, new();
    }

    public interface IAopRequest<T> where T : AopResponse
    {
        /// <summary>
        /// 接口名称，如 alipay.fund.trans.toaccount.transfer
        /// </summary>
        string GetApiName();
    }

    public abstract class AopResponse
    {
        /// <summary>
        /// 应答的 json 原文
        /// </summary>
        public string Body { get; set; }
    }
}
