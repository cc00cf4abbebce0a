/*
 * Six values numbered 0 to 5 in declaration order; reordering renumbers them.
 */
namespace BrivaNor.CompanyDH.UC
{
    /// <summary>
    /// 指示左侧菜单的某一个高亮选项
    /// </summary>
    public enum NavItem
    {
        Search,
        Latest,
        VIPPerson,
        Picture,
        Recommand,
        PartTime
    }
}
