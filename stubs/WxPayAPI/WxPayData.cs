// Stand-in for WxPayAPI.WxPayData of the WeChat Pay sample SDK, which no registry serves: the named values of a
// WeChat Pay message, written out as the <xml> reply the payment server reads, or as json for the log.
using System;
using System.Collections.Generic;
using System.Security;
using System.Text;
using LitJson;

namespace WxPayAPI
{
    public class WxPayData
    {
        private SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        internal void SetValue(string key, object value)
        {
            values[key] = value;
        }

        /// <summary>
        /// 取值，没有时返回 null
        /// </summary>
        public object GetValue(string key)
        {
            object value;
            values.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// 输出 xml：&lt;xml&gt;&lt;名&gt;值&lt;/名&gt;...&lt;/xml&gt;
        /// </summary>
        public string ToXml()
        {
            StringBuilder sb = new StringBuilder("<xml>");
            foreach (KeyValuePair<string, object> p in values)
            {
                sb.Append("<").Append(p.Key).Append(">").Append(SecurityElement.Escape(Convert.ToString(p.Value))).Append("</").Append(p.Key).Append(">");
            }
            return sb.Append("</xml>").ToString();
        }

        /// <summary>
        /// 输出 json
        /// </summary>
        public string ToJson()
        {
            JsonData jd = new JsonData();
            jd.SetJsonType(JsonType.Object);
            foreach (KeyValuePair<string, object> p in values)
            {
                jd[p.Key] = Convert.ToString(p.Value);
            }
            return jd.ToJson();
        }
    }
}
