using System;
using BrivaNor.Model.Company.Post.Enums;

namespace BrivaNor.Model.Company.Post.Model
{
    /// <summary>
    /// 用于后台展示我发布的职位的列表的实体
    /// </summary>
    public class PostListItem4CompanyEdit
    {
        /// <summary>
        /// 职位的ID号码
        /// </summary>
        public int PostID { get; set; }
        /// <summary>
        /// 公司的唯一性标识
        /// </summary>
        public string CompanyPName { get; set; }

        /// <summary>
        /// 职位名称
        /// </summary>
        public string PostName { get; set; }



        /// <summary>
        /// 工作地点
        /// </summary>
        public string FromCityName { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        public string Bumen { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime OverTime { get; set; }

        /// <summary>
        /// 刷新时间
        /// </summary>
        public string UpTime { get; set; }

        /// <summary>
        /// 浏览次数
        /// </summary>
        public int LookCount { get; set; }


        /// <summary>
        /// 是否紧急职位
        /// </summary>
        public string Urgent { get; set; }
        /// <summary>
        /// 是否急聘职位
        /// </summary>
        public string Hot { get; set; }
        /// <summary>
        /// 是否是置顶职位, 
        /// </summary>
        public string Height { get; set; }


        /// <summary>
        /// 是否可以申请紧急
        /// </summary>
        public bool CanApplyUrgentJob { get; set; }
        /// <summary>
        /// 是否可以申请热门
        /// </summary>
        public bool CanApplyHotJob { get; set; }
        /// <summary>
        /// 是否可以申请置顶
        /// </summary>
        public bool CanApplyHeightJob { get; set; }



        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsActive { get; set; }
    }
}
