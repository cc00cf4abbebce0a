using System.ComponentModel;

namespace BrivaNor.Model.Company.Post.Enums
{
    /// <summary>
    /// 职位紧急状态
    /// </summary>
    public enum UrgentJobStatus
    {
        /// <summary>
        /// 未申请
        /// </summary>
        [Description("")]
        NotUrgentJob,

        /// <summary>
        /// 申请中
        /// </summary>
        [Description("申请中")]
        Apply,

        /// <summary>
        /// 紧急
        /// </summary>
        [Description("紧急招聘")]
        UrgentJob,
        // other names the callers use for the values above
        NotAgree = NotUrgentJob,
        Set = NotUrgentJob,
        Waitting = Apply,
        Agree = UrgentJob
    }
}
