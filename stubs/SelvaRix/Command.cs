// Stand-in for SelvaRix.Command of the SelvaRix library (a licence check), which can't be had.
// The licence check always refuses: there is no licence here and nothing can pass it.
using System;

namespace SelvaRix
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
    }
}
