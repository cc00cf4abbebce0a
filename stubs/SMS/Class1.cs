// Stand-in for SMS.Class1 of the SMS library, which can't be had: how many messages a text takes,
// 70 characters a message.
using System;

namespace SMS
{
    public class Class1
    {
        /// <summary>
        /// 短信条数：每 70 个字一条
        /// </summary>
        public static int smsCount(string text)
        {
            return string.IsNullOrEmpty(text) ? 0 : (text.Length + 69) / 70;
        }
    }
}
