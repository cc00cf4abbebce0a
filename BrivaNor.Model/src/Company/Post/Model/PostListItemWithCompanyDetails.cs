/*
 * One company in a post search result: its logo, name, key, salary range, introduction and latest
 * post update, plus a list of its matching posts. Two read-only properties build HTML for the
 * page. NewLabel picks an icon based on how recent LatestUpdatePost is, and PostHtml joins one
 * link for each entry in Posts.
 */
using System;
using System.Collections.Generic;
using System.Web;
using BrivaNor.Model.Company.Post.Enums;

namespace BrivaNor.Model.Company.Post.Model
{
    /// <summary>
    /// 符合查询条件的列表（扩展了公司信息）
    /// </summary>
    public class PostListItemWithCompanyDetails
    {
        public PostListItemWithCompanyDetails()
        {
            // Posts starts as an empty list, so PostHtml gives an empty string until posts are
            // added.
            this.Posts = new List<PostListItemMini>();
        }
        /// <summary>
        /// 公司Logo的地址
        /// </summary>
        public string CompanyLogo { get; set; }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 公司的唯一性标识
        /// </summary>
        public string CompanyPname { get; set; }
        /// <summary>
        /// 公司最高和最低薪资的区间
        /// </summary>
        public string Money { get; set; }
        public string CompanyIntroduce { get; set; }
        /// <summary>
        /// 职位名称
        /// </summary>
        public string PostName { get; set; }
        /// <summary>
        /// 职位的ID
        /// </summary>
        public string PostID { get; set; }
        /// <summary>
        /// 最后更新职位的时间
        /// </summary>
        public DateTime LatestUpdatePost { get; set; }

        public List<PostListItemMini> Posts { get; set; }

        /// <summary>
        /// 新职位的标记
        /// </summary>
        public string NewLabel
        {
            get {
                string strNew = "";
                // A post updated less than seven days ago gets the new-post image, otherwise the
                // dot image. For example, an update 6 days ago shows the new image and one 8 days
                // ago shows the dot. Both sides of the comparison use local time.
                if (this.LatestUpdatePost.AddDays(7) > DateTime.Now)
                    strNew = "<img src=\"/content/images/new.gif\" width=26 height=11 class=new>";
                else
                    strNew = "<img src=\"/content/images/dot-001.gif\" width=11 height=11>";

                return strNew;
            }
        }


        /// <summary>
        /// html
        /// </summary>
        public string PostHtml
        {
            get {
                string p = "";
                foreach (var item in this.Posts)
                {
                    // The post name is HTML-encoded once and then used both as the title attribute
                    // and as the link text.
                    string postName = HttpUtility.HtmlEncode(item.PostName);
                    // The company key is URL-encoded for the query string and then HTML-encoded
                    // for the attribute. The post ID is appended as a plain number, and the links
                    // are joined with no separator between them.
                    p += "<a title=\"" + postName + "\" href='/companyhome/post.aspx?pn=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(item.CompanyPname)) + "&id=" + item.PostID.ToString() + "' target=\"_blank\">" + postName + "</a>";
                }
                return p;
            }
        }
    }
}
