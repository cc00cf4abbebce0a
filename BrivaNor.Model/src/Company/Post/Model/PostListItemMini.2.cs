using System.Web;
using System;

namespace BrivaNor.Model.Company.Post.Model
{
	/// <summary>
	/// 精简型企业职位列表
	/// </summary>
    public class PostListItemMini
    {
        /// <summary>
        /// ID
        /// </summary>
        ///<example>22499</example>
        public int PostID { get; set; }

        /// <summary>
        /// 职位名称
        /// </summary>
        ///<example>售前技术支持经理</example>
        public string PostName { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 公司拼音
        /// </summary>
        public string CompanyPname { get; set; }
        
        /// <summary>
        /// 最新更新时间
        /// </summary>
        ///<example>2014-1-6 18:33:49</example>
        public DateTime LatestUpdate { get; set; }

        /// <summary>
        /// 企业logo
        /// </summary>
        public string CompanyLogo { get; set; }
    }
}
