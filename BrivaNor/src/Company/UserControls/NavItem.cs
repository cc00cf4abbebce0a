namespace BrivaNor.Company.UserControls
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
        /// 个人资料
        /// </summary>
        Profile,
        /// <summary>
        /// 查看账户
        /// </summary>
        Account,
        /// <summary>
        /// 管理职位
        /// </summary>
        Posts,
        /// <summary>
        /// 查看人才
        /// </summary>
        Companydh,
        /// <summary>
        /// 收到的应聘
        /// </summary>
        Recruitment,
        /// <summary>
        /// 统计日志
        /// </summary>
        Count,
        /// <summary>
        /// 猎头服务
        /// </summary>
        Hunter,
        /// <summary>
        /// 我的委托
        /// </summary>
        Money,
        /// <summary>
        /// 退出
        /// </summary>
        Signout = 99
    }
}
