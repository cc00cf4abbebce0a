/*
 * A short post entry for lists: post ID and name, company name, key and logo, salary range as
 * text, and latest refresh time. PostListItemWithCompanyDetails keeps a list of these and builds
 * each post link from PostID and CompanyPname.
 */
using System;
using BrivaNor.Model.Company.Post.Enums;

namespace BrivaNor.Model.Company.Post.Model
{
    public class PostListItemMini
    {
        /// <summary>
        /// 职位的ID号码
        /// </summary>
        public int PostID { get; set; }

        /// <summary>
        /// 职位名称
        /// </summary>
        public string PostName { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 公司的唯一性标识
        /// </summary>
        public string CompanyPname { get; set; }

        /// <summary>
        /// 刷新时间
        /// </summary>
        public DateTime LatestUpdate { get; set; }

        /// <summary>
        /// 公司Logo图片地址
        /// </summary>
        public string CompanyLogo { get; set; }

        /// <summary>
        /// 薪资区间
        /// </summary>
        public string Money { get; set; }
    }
}
