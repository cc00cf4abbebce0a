using System.Web;
using System;
using Newtonsoft.Json;
using BrivaNor.Model.Hunter.Enums;

namespace BrivaNor.Model.Hunter.Model
{
    /// <summary>
    /// 猎头简历Item ListItem
    /// </summary>
    public class ResumeListItem
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Hunter_Resume_ID { get; set; }

        /// <summary>
        /// 家乡
        /// </summary>
        public string Hometown { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        /// 意向职位名称
        /// </summary>
        public string DesirePostName { get; set; }

        /// <summary>
        /// 意向职位描述
        /// </summary>
        public string DesirePostDescription { get; set; }

        /// <summary>
        /// 学历
        /// </summary>
        public string EducationName { get; set; }

        /// <summary>
        /// 添加日期
        /// </summary>
        public DateTime AddDate { get; set; }

        /// <summary>
        /// 简历状态
        /// </summary>
        public ResumeStatus Status { get; set; }

        /// <summary>
        /// 工作年限
        /// </summary>
        public string WorkYear { get; set; }

        /// <summary>
        /// 当前城市
        /// </summary>
        public string NowCity { get; set; }

        /// <summary>
        /// 工资
        /// </summary>
        public string SalaryName { get; set; }
    }
}
