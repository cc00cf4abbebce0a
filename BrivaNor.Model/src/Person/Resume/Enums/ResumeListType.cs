using System.ComponentModel;
using System.Web;

namespace BrivaNor.Model.Person.Resume.Enums
{
    /// <summary>
    /// 搜索类型 搜索类型
    /// </summary>
    public enum ResumeListType
    {
        /// <summary>
        /// 所有简历
        /// </summary>
        [Description("全部")]
        All,

        /// <summary>
        /// 最近更新
        /// </summary>
        [Description("最近更新")]
        Latest,

        /// <summary>
        /// 推荐简历
        /// </summary>
        [Description("推荐简历")]
        Recommand,

        /// <summary>
        /// VIP简历
        /// </summary>
        [Description("高级人才")]
        VIP,

        /// <summary>
        /// 兼职简历
        /// </summary>
        [Description("兼职简历")]
        PartTime,

        /// <summary>
        /// 图片简历
        /// </summary>
        [Description("图片")]
        Picture,
        // other names the callers use for the values above
        New = Latest,
        Newest = Latest,
        LatestResume = Latest,
        Public = Recommand,
        NormalLevelRecommend = Recommand,
        所有人可见 = Recommand,
        Default = VIP,
        HighLevelRecommend = VIP,
        InviteResume = VIP,
        Top = PartTime,
        Important = Picture,
        BigPhotoResume = Picture
    }
}
