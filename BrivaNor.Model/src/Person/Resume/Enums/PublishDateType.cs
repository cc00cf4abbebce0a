using System.ComponentModel;

namespace BrivaNor.Model.Person.Resume.Enums
{
    /// <summary>
    /// 简历发布时间
    /// </summary>
    public enum PublishDateType
    {
        /// <summary>
        /// 今天发布的简历
        /// </summary>
        [Description("今天")]
        _1Day = 1000,

        /// <summary>
        /// 最近三天发布的简历
        /// </summary>
        [Description("最近三天")]
        _3Day = 1003,

        /// <summary>
        /// 最近一周发布的简历
        /// </summary>
        [Description("近一周")]
        _1Week = 2001,

        /// <summary>
        /// 最近两周发布的简历
        /// </summary>
        [Description("近两周")]
        _2Week = 2002,

        /// <summary>
        /// 最近一个月发布的简历
        /// </summary>
        [Description("近一个月")]
        _1Month = 3001,

        /// <summary>
        /// 最近三个月发布的简历
        /// </summary>
        [Description("近三个月")]
        _3Month = 3003,

        /// <summary>
        /// 最近六个月发布的简历
        /// </summary>
        [Description("近六个月")]
        _6Month = 3006,

        /// <summary>
        /// 最近一年发布的简历
        /// </summary>
        [Description("近一年")]
        _12Month = 3012,
        // other names the callers use for the values above
        Last_1_Day = _1Day,
        Last_3_Day = _3Day,
        Last_7_Day = _1Week,
        Last_14_Day = _2Week,
        Last_1_Month = _1Month,
        Last_3_Month = _3Month,
        Last_6_Month = _6Month,
        Last_1_Year = _12Month
    }
}
