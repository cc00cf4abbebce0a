using System.ComponentModel;
using System.Web;

namespace BrivaNor.Model.Company.Account.Enums
{
    /// <summary>
    /// 企业是否通过审核
    /// </summary>
    public enum IsPastStatus
    {
        /// <summary>
        /// 未审核通过
        /// </summary>
        [Description("未审核通过")]
        NotPast = 0,

        /// <summary>
        /// 审核通过
        /// </summary>
        [Description("审核通过")]
        Past = 1,
        // other names the callers use for the values above
        NoPast = NotPast,
        IsPast = Past,
        Pass = Past,
        Processed = Past,
        已审核 = Past,
        通过验证 = Past
    }
}
