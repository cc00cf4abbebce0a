// Stand-in for HHLimit.Command of the HHLimit library (the maker's licence check), which can't be had.
// The licence check always refuses: there is no licence here and nothing can pass it.
using System;

namespace HHLimit
{
    public class Command
    {
        /// <summary>
        /// 授权状态：本替代库没有授权，总是返回未授权
        /// </summary>
        public static string s_copyright()
        {
            return "未授权";
        }

        /// <summary>
        /// 版权信息：[0] 授权状态；[1] 授权用户；[2] 版权名称；[3] 版权网址。
        /// 本替代库没有授权用户，也不知道版权名称和网址，这三项为空串。
        /// </summary>
        public static string[] Copyright_CL()
        {
            return new string[] { s_copyright(), "", "", "" };
        }
    }
}
