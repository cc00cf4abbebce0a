using System;

namespace BrivaNor.Model.Company.Post.Model
{
    /// <summary>
    /// 企业职位Item ListItem实体
    /// </summary>
    public class PostListItem4CompanyEdit
    {
        /// <summary>
        /// ID
        /// </summary>
        public int PostID { get; set; }

        /// <summary>
        /// 企业拼音
        /// </summary>
        public string CompanyPName { get; set; }

        /// <summary>
        /// 职位名称
        /// </summary>
        public string PostName { get; set; }

        /// <summary>
        /// 城市名称
        /// </summary>
        public string FromCityName { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string Bumen { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime OverTime { get; set; }

        /// <summary>
        /// 刷新
        /// </summary>
        public string UpTime { get; set; }

        /// <summary>
        /// 查看次数
        /// </summary>
        public int LookCount { get; set; }

        /// <summary>
        /// 紧急状态
        /// </summary>
        /// <example>未申请紧急</example>
        public string Urgent { get; set; }

        /// <summary>
        /// 热门状态
        /// </summary>
        /// <example>热门职位</example>
        public string Hot { get; set; }

        /// <summary>
        /// 高亮状态
        /// </summary>
        /// <example>未申请高薪</example>
        public string Height { get; set; }
        
        /// <summary>
        /// 是否能申请紧急
        /// </summary>
        /// <example>false</example>
        public bool CanApplyUrgentJob { get; set; }

        /// <summary>
        /// 是否能申请热门
        /// </summary>
        ///<example>false</example>
        public bool CanApplyHotJob { get; set; }

        /// <summary>
        /// 是否能申请高亮
        /// </summary>
        ///<example>false</example>
        public bool CanApplyHeightJob { get; set; }

        /// <summary>
        /// 是否有效状态
        /// </summary>
        ///<example>false</example>
        public bool IsActive { get; set; }
    }
}
