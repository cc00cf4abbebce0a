// Stand-in for AlipayClass.AlipayNotify of the old Alipay direct-pay helper, which no registry serves.
// Mysign is the MD5 signature of the notice's parameters (sorted, without sign/sign_type and empty values,
// joined as name=value&..., the key appended). ResponseTxt tells whether Alipay confirms the notify_id;
// billing stand-in: it asks no host and answers "false", so no notice is taken as paid.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace AlipayClass
{
    public class AlipayNotify
    {
        /// <summary>
        /// 支付宝对 notify_id 的确认结果，"true" 为确认
        /// </summary>
        public string ResponseTxt = "false";

        /// <summary>
        /// 本地按参数与安全检验码算出的签名
        /// </summary>
        public string Mysign = "";

        public AlipayNotify(SortedDictionary<string, string> sPara, string notify_id, string partner, string key, string input_charset, string sign_type, string transport)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> p in sPara)
            {
                if (p.Key == "sign" || p.Key == "sign_type" || string.IsNullOrEmpty(p.Value))
                {
                    continue;
                }
                if (sb.Length > 0)
                {
                    sb.Append('&');
                }
                sb.Append(p.Key).Append('=').Append(p.Value);
            }
            sb.Append(key);
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.GetEncoding(input_charset).GetBytes(sb.ToString()));
                Mysign = BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }
    }
}
