using System.ComponentModel;

namespace BrivaNor.Model.Hunter.Enums
{
    /// <summary>
    /// 猎头简历状态
    /// </summary>
    public enum ResumeStatus
    {
        /// <summary>
        /// 新简历
        /// </summary>
        [Description("新简历")]
        New = 1,

        /// <summary>
        /// 阅读状态
        /// </summary>
        [Description("已经查看")]
        Readed = 2,

        /// <summary>
        /// 通过审核
        /// </summary>
        [Description("通过审核")]
        Approved = 3,

        /// <summary>
        /// 拒接
        /// </summary>
        [Description("已经拒绝")]
        Rejected = 4,
        // other names the callers use for the values above
        NotViewed = New,
        IsNormal = Approved,
        RecommendedPublic = Approved,
        WaitingForHunter = Approved,
        被接收的 = Approved
    }
}
