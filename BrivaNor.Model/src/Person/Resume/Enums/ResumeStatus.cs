using System.ComponentModel;

namespace BrivaNor.Model.Person.Resume.Enums
{
    /// <summary>
    /// 求职者状态
    /// </summary>
    public enum ResumeStatus
    {
        /// <summary>
        /// 普通
        /// </summary>
        [Description("未申请推荐")]        
        NotRecommand,

        /// <summary>
        /// 推荐申请ing
        /// </summary>
        [Description("申请推荐")]
        ApppyRecommand,

        /// <summary>
        /// 推荐中
        /// </summary>
        [Description("推荐中")]
        Recommanded,
        // other names the callers use for the values above
        None = NotRecommand,
        RecommandClose = NotRecommand,
        Unshelve = NotRecommand,
        未申请 = NotRecommand,
        Pending = ApppyRecommand,
        RecommandOpen = ApppyRecommand,
        待审核 = ApppyRecommand,
        Recommend = Recommanded,
        Shelve = Recommanded,
        内部推荐 = Recommanded
    }
}
