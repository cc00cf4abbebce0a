using System.ComponentModel;
using System.Web;

namespace BrivaNor.Model.Person.Resume.Enums
{
    /// <summary>
    /// 简历排序类型
    /// </summary>
    public enum ResumeSearchOrderBy
    {
        /// <summary>
        /// 默认按发布时间倒序排序
        /// </summary>
        [Description("最新")]
        IDDesc,

        /// <summary>
        /// 默认按更新时间倒序排序
        /// </summary>
        [Description("更新")]
        LatestUpdateDesc,

        /// <summary>
        /// 按照年龄倒序排序
        /// </summary>
        [Description("年龄")]
        AgeDesc,

        /// <summary>
        /// 按照学历倒序排序
        /// </summary>
        [Description("学历")]
        EducationDesc,

        /// <summary>
        /// 按照经验倒序排序
        /// </summary>
        [Description("经验")]
        ExperienceDesc,
        // other names the callers use for the values above
        Id = IDDesc,
        ModifyDate = LatestUpdateDesc,
        PersonAge = AgeDesc,
        PersonEducation = EducationDesc,
        PersonExperience = ExperienceDesc
    }
}
