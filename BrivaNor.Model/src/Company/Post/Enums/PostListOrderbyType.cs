using System.ComponentModel;

namespace BrivaNor.Model.Company.Post.Enums
{
    /// <summary>
    /// 排序方式
    /// </summary>
    public enum PostListOrderbyType
    {
        /// <summary>
        /// 默认按照发布时间排序
        /// </summary>
        [Description("最新")]
        IDDesc,

        /// <summary>
        /// 默认按照更新时间排序
        /// </summary>
        [Description("更新")]
        LatestUpdateDesc,

        /// <summary>
        /// 按照薪资排序
        /// </summary>
        [Description("工资")]
        SalaryDesc,

        /// <summary>
        /// 按照学历排序
        /// </summary>
        [Description("学历")]
        EducationDesc,

        /// <summary>
        /// 按照经验排序
        /// </summary>
        [Description("经验")]
        ExperienceDesc,
        // other names the callers use for the values above
        DateDesc = LatestUpdateDesc,
        PublishDateDesc = LatestUpdateDesc,
        RefreshTime = LatestUpdateDesc,
        RefreshTime_DESC = LatestUpdateDesc,
        更新时间 = LatestUpdateDesc
    }
}
