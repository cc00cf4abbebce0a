using System;

namespace BrivaNor.Model.Person.Model
{
    /// <summary>
    /// 个人会员的教育经历
    /// </summary>
    public class PersonUserEduHistoryItem
    {
        /// <summary>
        /// The ID is a new GUID, so every item gets its own ID.
        /// </summary>
        public PersonUserEduHistoryItem()
        {
            // A GUID in 32 hex digits without dashes.
            ID = Guid.NewGuid().ToString("N");
            // Both dates start at now, so an unfilled item shows a zero-length period.
            FromDate = DateTime.Now;
            ToDate = DateTime.Now;
        }

        /// <summary>
        /// 各清单项的唯一标识
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 起始时间
        /// </summary>
        public DateTime FromDate { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime ToDate { get; set; }
        /// <summary>
        /// 学校名称
        /// </summary>
        public string School { get; set; }
        /// <summary>
        /// 学历
        /// </summary>
        public string Education { get; set; }
        /// <summary>
        /// 专业
        /// </summary>
        public string Professional { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Desp { get; set; }

    }

    /// <summary>
    /// 个人会员的工作经历
    /// </summary>
    public class PersonUserWorkHistoryItem
    {
        /// <summary>
        /// The ID follows the same rule as the education item. It is a new GUID, so items do not
        /// collide.
        /// </summary>
        public PersonUserWorkHistoryItem()
        {
            ID = Guid.NewGuid().ToString("N");
            FromDate = DateTime.Now;
            ToDate = DateTime.Now;
        }

        /// <summary>
        /// 各清单项的唯一标识
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 起始时间
        /// </summary>
        public DateTime FromDate { get; set; }
        /// <summary>
        /// 结束
        /// </summary>
        public DateTime ToDate { get; set; }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 所属行业
        /// </summary>
        public string CompanyType { get; set; }
        /// <summary>
        /// 分类
        /// </summary>
        public string CompanySize { get; set; }
        /// <summary>
        /// CompanyTrade
        /// </summary>
        public string CompanyTrade { get; set; }
        /// <summary>
        /// 部门
        /// </summary>
        public string Department { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string JobType { get; set; }
        /// <summary>
        /// 职位
        /// </summary>
        public string PostName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Desp { get; set; }
    }
}
