// Stand-in for WxPayAPI.WxPayConfig of the WeChat Pay sample SDK, which no registry serves: the level below
// which the site's WxPayAPI.Log writes nothing (0 none, 1 errors, 2 and info, 3 and debug).
using System;

namespace WxPayAPI
{
    public class WxPayConfig
    {
        /// <summary>
        /// 日志等级：0 不输出，1 错误，2 错误和信息，3 全部
        /// </summary>
        public static int LOG_LEVENL = 1;
    }
}
