using System.Collections.Generic;
using System.ComponentModel;

namespace BrivaNor.Model.Dictionary.Enums
{
    /// <summary>
    /// 工作类型
    /// </summary>
    public enum JobType
    {
        /// <summary>
        /// 不限
        /// </summary>
        [Description("不限")]
        All = 0,

        /// <summary>
        /// 全职
        /// </summary>
        [Description("全职")]
        FullTime = 1,

        /// <summary>
        /// 兼职
        /// </summary>
        [Description("兼职")]
        PartTime = 2,

        /// <summary>
        /// 实习
        /// </summary>
        [Description("实习")]
        Practice = 3
    }
}
