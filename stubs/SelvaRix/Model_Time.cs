// Stand-in for SelvaRix.Model_Time of the SelvaRix library, which can't be had: the page timer.
// A page sets StartTime when it starts and EndTime when it ends, and shows EndTime - StartTime.
using System;

namespace SelvaRix
{
    public class Model_Time
    {
        /// <summary>
        /// 页面开始执行的时间
        /// </summary>
        public static DateTime StartTime = DateTime.Now;

        /// <summary>
        /// 页面执行结束的时间
        /// </summary>
        public static DateTime EndTime = DateTime.Now;
    }
}
