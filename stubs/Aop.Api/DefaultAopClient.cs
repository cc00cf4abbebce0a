// Stand-in for Aop.Api.DefaultAopClient of the Alipay open-platform SDK, which no registry serves.
// Billing stand-in: it calls no host (the gateway URL it is given goes unused) and answers every
// request as failed: {"<api name with _>_response":{"msg":"Failed","sub_msg":"..."}}.
using System;
using LitJson;

namespace Aop.Api
{
    public class DefaultAopClient : IAopClient
    {
        public DefaultAopClient(string serverUrl, string appId, string privateKey, string format, string version, string signType, string alipayPublicKey, string charset, bool keyFromFile)
        {
        }

        /// <summary>
        /// 执行请求：本替代库不连接支付宝，请求一律失败，不转出任何款项
        /// </summary>
        public T Execute<T>(IAopRequest<T> request) where T : AopResponse, new()
        {
            JsonData answer = new JsonData();
            answer["msg"] = "Failed";
            answer["sub_msg"] = "本机没有支付宝开放平台，请求未执行";
            JsonData body = new JsonData();
            body[request.GetApiName().Replace('.', '_') + "_response"] = answer;
            T response = new T();
            response.Body = body.ToJson();
            return response;
        }
    }
}
