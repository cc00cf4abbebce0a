using System.ComponentModel;
using System.Web;

namespace BrivaNor.Model.Company.Post.Enums
{
    /// <summary>
    /// 职位高薪申请状态
    /// </summary>
    public enum HeightJobStatus
    {
        /// <summary>
        /// 未申请
        /// </summary>
        [Description("未申请高薪")]
        NotHeightJob,

        /// <summary>
        /// 申请中
        /// </summary>
        [Description("申请中")]
        Apply,

        /// <summary>
        /// 高薪
        /// </summary>
        [Description("高薪职位")]
        HeightJob,
        // other names the callers use for the values above
        NotAgree = NotHeightJob,
        Set = NotHeightJob,
        Waitting = Apply,
        Agree = HeightJob
    }
}
