using System.ComponentModel;
using System.Web;

namespace BrivaNor.Model.Company.Company.Enums
{
    /// <summary>
    /// 知名企业排序类型
    /// </summary>
    public enum CompanyOrderbyType
    {
        /// <summary>
        /// 添加时间
        /// </summary>
        [Description("最新")]
        IDDesc,

        /// <summary>
        /// 更新时间
        /// </summary>
        [Description("更新")]
        LatestUpdateDesc,
        // other names the callers use for the values above
        ID = IDDesc,
        LatestUpdate = LatestUpdateDesc,
        RefreshTime = LatestUpdateDesc
    }
}
