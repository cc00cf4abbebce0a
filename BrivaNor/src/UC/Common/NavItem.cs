namespace BrivaNor.UC.Common
{
    /// <summary>
    /// 指示左侧菜单的某一个高亮选项
    /// </summary>
    public enum NavItem
    {
        /// <summary>
        /// 首页
        /// </summary>
        HomePage,

        /// <summary>
        /// 找人才
        /// </summary>
        FindPerson,

        /// <summary>
        /// 找工作
        /// </summary>
        FindJob,

        /// <summary>
        /// 地图搜索
        /// </summary>
        Map,

        /// <summary>
        /// 急聘招工
        /// </summary>
        UrgentJob,

        /// <summary>
        /// 行业专家
        /// </summary>
        Expert,

        /// <summary>
        /// 校园招聘
        /// </summary>
        School,

        /// <summary>
        /// 新闻评论
        /// </summary>
        News,

        /// <summary>
        /// 猎头服务
        /// </summary>
        Hunter,

        /// <summary>
        /// 人力资源工具
        /// </summary>
        HRTool,

        /// <summary>
        /// 一折招聘
        /// </summary>
        OneZp,

        /// <summary>
        /// 招聘会
        /// </summary>
        JobFair
    }
}
