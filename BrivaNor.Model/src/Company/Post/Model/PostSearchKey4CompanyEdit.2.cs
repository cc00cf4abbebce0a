using System.Web;

namespace BrivaNor.Model.Company.Post.Model
{
    /// <summary>
    /// 企业职位搜索关键字实体
    /// </summary>
    public class PostSearchKey4CompanyEdit
    {
        /// <summary>
        /// 企业拼音
        /// </summary>
        public string CompanyPname { get; set; }

        /// <summary>
        /// 是否有效职位
        /// </summary>
        public bool? InPublishing { get; set; }

        /// <summary>
        /// 是否热门
        /// </summary>
        public bool? IsHotJob { get; set; }

        /// <summary>
        /// 是否紧急
        /// </summary>
        public bool? IsUrgentJob { get; set; }

        /// <summary>
        /// 是否高亮
        /// </summary>
        public bool? IsHeightJob { get; set; }
    }
}
