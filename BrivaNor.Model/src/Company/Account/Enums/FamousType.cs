using System.ComponentModel;
using System.Web;

namespace BrivaNor.Model.Company.Account.Enums
{
    /// <summary>
    /// 企业知名状态
    /// </summary>
    public enum FamousType
    {
        /// <summary>
        /// 普通
        /// </summary>
        [Description("普通")]
        Common = 0,

        /// <summary>
        /// 知企申请中
        /// </summary>
        [Description("申请知企")]
        Apply = 1,

        /// <summary>
        /// 知企
        /// </summary>
        [Description("知企")]
        Famous = 2,
        // other names the callers use for the values above
        NotApply = Common,
        Passed = Common,
        Apllying = Apply,
        Apllyed = Famous,
        Recommend = Famous,
        Vip = Famous,
        Yes = Famous
    }
}
