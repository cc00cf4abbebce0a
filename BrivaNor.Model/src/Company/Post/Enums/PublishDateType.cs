using System.ComponentModel;

namespace BrivaNor.Model.Company.Post.Enums
{
    /// <summary>
    /// 职位发布时间
    /// </summary>
    public enum PublishDateType
    {
        /// <summary>
        /// 今天发布的职位
        /// </summary>
        [Description("今天")]
        _1Day = 1000,

        /// <summary>
        /// 最近三天发布的职位
        /// </summary>
        [Description("最近三天")]
        _3Day = 1003,

        /// <summary>
        /// 最近一周发布的职位
        /// </summary>
        [Description("近一周")]
        _1Week = 2001,

        /// <summary>
        /// 最近两周发布的职位
        /// </summary>
        [Description("近两周")]
        _2Week = 2002,

        /// <summary>
        /// 最近一个月发布的职位
        /// </summary>
        [Description("近一个月")]
        _1Month = 3001,

        /// <summary>
        /// 最近三个月发布的职位
        /// </summary>
        [Description("近三个月")]
        _3Month = 3003,

        /// <summary>
        /// 最近六个月发布的职位
        /// </summary>
        [Description("近六个月")]
        _6Month = 3006,

        /// <summary>
        /// 最近一年发布的职位
        /// </summary>
        [Description("近一年")]
        _12Month = 3012,
        // other names the callers use for the values above
        D1 = _1Day,
        D3 = _3Day,
        W1 = _1Week,
        W2 = _2Week,
        M1 = _1Month,
        M3 = _3Month,
        M6 = _6Month,
        M12 = _12Month
    }
}
