/*
 * Resume filter by status, wanted job category and salary type, each nullable so it can be left
 * unset.
 */
using BrivaNor.Model.Hunter.Enums;

namespace BrivaNor.Model.Hunter.Model
{
    /// <summary>
    /// 简历查询条件
    /// </summary>
    public class ResumeSearchkey
    {
        public ResumeStatus? Status { get; set; }
        public int? JobTreeID { get; set; }
        public int? SalaryTypeID { get; set; }
    }
}
