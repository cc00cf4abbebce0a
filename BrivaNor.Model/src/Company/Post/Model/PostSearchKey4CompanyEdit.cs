using BrivaNor.Model.Company.Post.Enums;

namespace BrivaNor.Model.Company.Post.Model
{
    /// <summary>
    /// 企业用户查询参数模型
    /// </summary>
    public class PostSearchKey4CompanyEdit
    {

        /// <summary>
        /// 公司的唯一性标识
        /// </summary>
        public string CompanyPname { get; set; }

        /// <summary>
        /// 是否在发布中
        /// </summary>
        public bool? InPublishing { get; set; }

        /// <summary>
        /// 是否是急聘职位
        /// </summary>
        public bool? IsHotJob { get; set; }

        /// <summary>
        /// 是否是紧急职位
        /// </summary>
        public bool? IsUrgentJob { get; set; }

        /// <summary>
        /// 是否是置顶职位
        /// </summary>
        public bool? IsHeightJob { get; set; }


    }
}
