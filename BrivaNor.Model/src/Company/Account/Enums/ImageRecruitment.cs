using System.ComponentModel;
using System.Web;

namespace BrivaNor.Model.Company.Account.Enums
{
    /// <summary>
    /// 企业图片招聘状态
    /// </summary>
    public enum ImageRecruitment
    {
        /// <summary>
        /// 图片招聘未申请
        /// </summary>
        [Description("未申请图招")]
        NotImageRecruitment = 0,

        /// <summary>
        /// 图片招聘申请中
        /// </summary>
        [Description("申请图招")]
        Apply = 1,

        /// <summary>
        /// 图片招聘已通过
        /// </summary>
        [Description("图招企业")]
        ImageRecruitment = 2,
        // other names the callers use for the values above
        NotApply = NotImageRecruitment,
        Passed = NotImageRecruitment,
        Apllying = Apply,
        Apllyed = ImageRecruitment,
        Recommend = ImageRecruitment
    }
}
