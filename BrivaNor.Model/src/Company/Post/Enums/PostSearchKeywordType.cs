using System.ComponentModel;

namespace BrivaNor.Model.Company.Post.Enums
{
    /// <summary>
    /// 职位搜索方式
    /// </summary>
    public enum PostSearchKeywordType
    {
        /// <summary>
        /// 全文搜索
        /// </summary>
        [Description("全文")]
        AllTxt,

        /// <summary>
        /// 公司名
        /// </summary>
        [Description("公司名")]
        CompanyName,

        /// <summary>
        /// 职位名
        /// </summary>
        [Description("职位名")]
        JobName,

        /// <summary>
        /// 职业类型
        /// </summary>
        [Description("职位类别")]
        JobTree,

        /// <summary>
        /// 地区
        /// </summary>
        [Description("地址")]
        Address,

        /// <summary>
        /// 城市
        /// </summary>
        [Description("城市")]
        City,
        // other names the callers use for the values above
        All = AllTxt,
        PostName = JobName,
        PostType = JobTree,
        CompanyAddress = Address,
        WorkCity = City
    }
}
