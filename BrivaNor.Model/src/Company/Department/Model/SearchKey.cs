using System.Web;

namespace BrivaNor.Model.Company.Department.Model
{
    /// <summary>
    /// 企业部门搜索关键字实体
    /// </summary>
    public class SearchKey
    {
        /// <summary>
        /// ID
        /// </summary>
        public int? ID { get; set; }

        /// <summary>
        /// 企业拼音
        /// </summary>
        public string CompanyPName { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string DepartmentName { get; set; }
    }
}
