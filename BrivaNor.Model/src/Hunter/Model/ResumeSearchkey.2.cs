using System.Web;
using BrivaNor.Model.Hunter.Enums;

namespace BrivaNor.Model.Hunter.Model
{
    /// <summary>
    /// 猎头简历，搜索关键字实体
    /// </summary>
    public class ResumeSearchkey
    {
        /// <summary>
        /// 简历状态
        /// </summary>
        public ResumeStatus? Status { get; set; }

        /// <summary>
        /// 求职意向 职业类别
        /// </summary>
        public int? JobTreeID { get; set; }

        /// <summary>
        /// 求职意向 期望薪水类型ID
        /// </summary>
        public int? SalaryTypeID { get; set; }
    }
}
