using System.ComponentModel;

namespace BrivaNor.Model.Company.Post.Enums
{
    /// <summary>
    /// 搜索类型 搜索类型
    /// </summary>
    public enum PostListType
    {
        /// <summary>
        /// 所有职位
        /// </summary>
        [Description("全部")]
        All,

        /// <summary>
        /// 最近更新
        /// </summary>
        [Description("最近更新")]
        Latest,

        /// <summary>
        /// 紧急职位
        /// </summary>
        [Description("紧急招聘")]
        Urgent,

        /// <summary>
        /// 高薪职位
        /// </summary>
        [Description("高薪职位")]
        Height,

        /// <summary>
        /// 兼职职位
        /// </summary>
        [Description("实习兼职")]
        Plurality,

        /// <summary>
        /// 知企职位
        /// </summary>
        [Description("知企招聘")]
        Famous,

        /// <summary>
        /// 图片招聘企业 职位
        /// </summary>
        [Description("图片招聘企业")]
        ImageRecruitment,

        /// <summary>
        /// 热门职位
        /// </summary>
        [Description("热门招聘")]
        Hot,
        // other names the callers use for the values above
        TodayNew = Latest,
        PostListType_Urgent = Urgent,
        RecommendedPosts = Urgent,
        紧急 = Urgent,
        PostListType_High = Height,
        HighSalary = Height,
        HighSalaryPosts = Height,
        Intership = Plurality,
        PartTime = Plurality,
        PostListType_PartTime = Plurality,
        FamousCompany = Famous,
        PostListType_Famous = Famous,
        EnterprisesofImageRecruitment = ImageRecruitment
    }
}
