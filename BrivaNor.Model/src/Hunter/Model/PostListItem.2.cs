using System.Web;
using System;

namespace BrivaNor.Model.Hunter.Model
{
    /// <summary>
    /// Most fields here are display strings rather than IDs, so they are already formatted for the
    /// list.
    /// </summary>
    public class PostListItem
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Hunter_Post_ID { get; set; }

        /// <summary>
        /// 企业拼音
        /// </summary>
        public string CompanyPName { get; set; }               

        /// <summary>
        /// 企业名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 职位类型ID
        /// </summary>
        public int JobTreeID { get; set; }

        /// <summary>
        /// 职位名称
        /// </summary>
        public string PostName { get; set; }

        /// <summary>
        /// 招聘人数
        /// </summary>
        public string PersonNum { get; set; }

        /// <summary>
        /// 工作经验
        /// </summary>
        public string WorkExperience { get; set; }

        /// <summary>
        /// 工作城市
        /// </summary>
        public string WorkCity { get; set; }

        /// <summary>
        /// 学历
        /// </summary>
        public string Education { get; set; }

        /// <summary>
        /// 工作类型
        /// </summary>
        public string JobType { get; set; }

        /// <summary>
        /// 工资
        /// </summary>
        public string Salary { get; set; }

        /// <summary>
        /// 是否审核
        /// </summary>
        public string IsPast { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 职位类型名称
        /// </summary>
        public string PostTypeName { get; set; }

        /// <summary>
        /// 发布日期
        /// </summary>
        public DateTime AddTime { get; set; }
    }
}
