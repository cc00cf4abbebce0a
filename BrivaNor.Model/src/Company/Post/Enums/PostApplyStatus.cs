using System.ComponentModel;
using System.Web;

namespace BrivaNor.Model.Company.Post.Enums
{
    /// <summary>
    /// 求职状态
    /// </summary>
    public enum PostApplyStatus
    {
        /// <summary>
        /// 未答复
        /// </summary>
        [Description("未回复")]
        NoReplay,

        /// <summary>
        /// 已经答复,同意
        /// </summary>
        [Description("同意面试")]
        Agree,

        /// <summary>
        /// 已经答复，拒绝
        /// </summary>
        [Description("拒绝应聘")]
        Reject
    }
}
