/*
 * Holds one company's display data with a list of short post entries, and builds two HTML
 * fragments from them each time they are read. PostHtml joins one link per post in list order, and
 * NewLabel picks a "new" image when the latest post time is within seven days of now. Nothing is
 * cached, so changes to Posts or LatestUpdatePost show on the next read.
 */
using System.Web;
using System;
using System.Collections.Generic;

namespace BrivaNor.Model.Company.Post.Model
{
    /// <summary>
    /// 企业职位Item 有公司详情 ListItem实体
    /// </summary>
	public class PostListItemWithCompanyDetails
	{
		/// <summary>
		/// 构造一个新实例
		/// </summary>
		public PostListItemWithCompanyDetails()
		{
            // Posts starts as an empty list, so PostHtml returns "" when no posts have been added.
            Posts = new List<PostListItemMini>();
        }

        /// <summary>
        /// 公司logo
        /// </summary>
        ///<example>/content/logo/sample.jpg</example>
        public string CompanyLogo { get; set; }

        /// <summary>
        /// 公司名
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 公司拼音
        /// </summary>
        public string CompanyPname { get; set; }

        /// <summary>
        /// 公司简介
        /// </summary>
        public string CompanyIntroduce { get; set; }

        /// <summary>
        /// 最新职位时间
        /// </summary>
        ///<example>2013-04-26 00:21:19</example>
        public DateTime LatestUpdatePost { get; set; }

        /// <summary>
        /// 公司发布的职位
        /// </summary>
        public List<PostListItemMini> Posts { get; set; }

        /// <summary>
        /// 职位link
        /// </summary>
        public string PostHtml 
        {
            get
            {
                string Poststr = "";                

                foreach (PostListItemMini p in Posts)
                {
                    // The post name is attribute-encoded for the title, HTML-encoded for the link
                    // text, and the company pinyin is URL-encoded in the query. Links are joined
                    // with no separator, and post ID 22499 gives "&id=22499".
                    Poststr += "<a title=\"" + HttpUtility.HtmlAttributeEncode(p.PostName) + "\" href='/companyhome/post.aspx?pn=" + HttpUtility.UrlEncode(p.CompanyPname) + "&id=" + p.PostID + "' target=\"_blank\">" + HttpUtility.HtmlEncode(p.PostName) + "</a>";
                }

                return Poststr;
            }
        }

        /// <summary>
        /// NEW标签
        /// </summary>
        public string NewLabel 
        {
            get
            {
                string NewLabel = "";

                // The comparison is strict and uses local time: a post at noon on the 1st shows
                // "new" until noon on the 8th, then the dot image.
                if (this.LatestUpdatePost.AddDays(7) > DateTime.Now)
                {   
                    NewLabel = "<img src=\"/content/images/new.gif\" width=26 height=11 class=new>";
                }
                else
                {
                    NewLabel = "<img src=\"/content/images/dot-001.gif\" width=11 height=11>";
                }

                return NewLabel;
            }
        }
	}
}
