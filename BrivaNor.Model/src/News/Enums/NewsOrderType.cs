using System.ComponentModel;
using System.Web;

namespace BrivaNor.Model.News.Enums
{
    /// <summary>
    /// 资讯排序ID
    /// </summary>
    public enum NewsOrderType
    {
        /// <summary>
        /// 按ID倒序排序
        /// </summary>
        [Description("倒序排序")]
        OrderByIDDesc,

        /// <summary>
        /// 按点击量倒序排序
        /// </summary>
        [Description("按照点击量倒序排序")]
        OrderByClickDesc,
        // other names the callers use for the values above
        Default = OrderByIDDesc,
        LookCount = OrderByClickDesc
    }
}
