using System;

namespace BrivaNor.Model.Company.Department.Model
{
    /// <summary>
    /// ListItem
    /// </summary>
    public class ListItem
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 企业拼音
        /// </summary>
        public string CompanyPName { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string DepartmentName { get; set; }

        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime AddTime { get; set; }
    }
}
