using System.ComponentModel;
using System.Web;

namespace BrivaNor.Model.Person.Resume.Enums
{
    /// <summary>
    /// 求职者用户状态
    /// </summary>
    public enum AccountStatus
    {
        /// <summary>
        /// 普通
        /// </summary>
        [Description("普通用户")]        
        Common,

        /// <summary>
        /// 申请VIP
        /// </summary>
        [Description("申请高级用户")]
        ApppyResommand,

        /// <summary>
        /// 推荐
        /// </summary>
        [Description("推荐用户")]
        Recommanded,
        // other names the callers use for the values above
        Normal = Common,
        Applying = ApppyResommand,
        Applay = ApppyResommand,
        Junior = ApppyResommand,
        Recommend = Recommanded,
        Senior = Recommanded,
        Upgrade = Recommanded
    }
}
