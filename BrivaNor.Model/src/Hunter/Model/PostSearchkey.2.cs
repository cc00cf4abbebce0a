using System.Web;

namespace BrivaNor.Model.Hunter.Model
{
    /// <summary>
    /// Nullable fields left null are not applied as search conditions.
    /// </summary>
    public class PostSearchkey
    {
        /// <summary>
        /// 薪水类型ID
        /// </summary>
        public int? HunterSalaryTypeID { get; set; }

        /// <summary>
        /// 职位类型
        /// </summary>
        public int? JobTreeID { get; set; }

        /// <summary>
        /// 企业帐号
        /// </summary>
        public string ComnpanyPName { get; set; }

        /// <summary>
        /// 关键字
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool? IsPast { get; set; }
    }
}
