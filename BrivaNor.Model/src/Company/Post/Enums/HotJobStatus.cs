using System.ComponentModel;
using System.Web;

namespace BrivaNor.Model.Company.Post.Enums
{
    /// <summary>
    /// 职位热门招聘
    /// </summary>
    public enum HotJobStatus
    {
        /// <summary>
        /// 未申请
        /// </summary>
        [Description("")]
        NotHotJob,

        /// <summary>
        /// 申请中
        /// </summary>
        [Description("申请中")]
        Apply,

        /// <summary>
        /// 热门
        /// </summary>
        [Description("热门职位")]
        HotJob,
        // other names the callers use for the values above
        NotAgree = NotHotJob,
        Set = NotHotJob,
        Waitting = Apply,
        Agree = HotJob
    }
}
