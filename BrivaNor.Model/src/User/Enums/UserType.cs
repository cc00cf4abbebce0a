/*
 * Defines user categories numbered 0 to 5, each with a Description label for display.
 */
namespace BrivaNor.Model.User.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// 用户类型
    /// </summary>
    public enum UserType
    {
        [Description("系统")]
        System = 0,
        [Description("个人用户")]
        Person = 1,
        [Description("企业用户")]
        Company = 2,
        [Description("院校用户")]
        School = 3,
        [Description("猎头用户")]
        lietou = 4,
        [Description("猎头公司")]
        lietou_company = 5,
        // other names the callers use for the values above
        管理员 = System,
        /// <summary>
        /// Aliases reuse existing values and carry no Description, so naming a shared value may
        /// return either name.
        /// </summary>
        个人用户 = Person,
        个人 = Person,
        企业用户 = Company,
        企业 = Company,
        校园用户 = School,
        院校 = School
    }
}
