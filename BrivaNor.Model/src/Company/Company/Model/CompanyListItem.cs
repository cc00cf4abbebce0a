using System;
using BrivaNor.Model.Company.Account.Enums;

namespace BrivaNor.Model.Company.Company.Model
{
    /// <summary>
    /// 知名企业 简要型字段 ListItem
    /// </summary>
    public class CompanyListItem
    {
        /// <summary>
        /// ID
        /// </summary>
        ///<example>14</example>
        public int ID { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 企业拼音
        /// </summary>
        public string CompanyPname { get; set; }

        /// <summary>
        /// 最近更新时间
        /// </summary>
        ///<example>2008-9-19 17:26:00</example>
        public DateTime LatestUpdate { get; set; }

        /// <summary>
        /// 企业logo
        /// </summary>
        ///<example>/Content/LogoPic/logo_sample.JPG</example>
        public string CompanyLogo { get; set; }

        /// <summary>
        /// 企业知名状态
        /// </summary>
        ///<example>0</example>
        public FamousType FamousType { get; set; }

        /// <summary>
        /// 企业图片招聘状态
        /// </summary>
        ///<example>0</example>
        public ImageRecruitment ImageRecruitment { get; set; }

        /// <summary>
        /// 构造一个新的实例
        /// </summary>
        public CompanyListItem()
        {
        }
    }
}
