/*
 * Lists hunter posts, filtered by top-level job category, salary band and keyword, and paged
 * through the query string. On the first request it binds the two filter repeaters from
 * dictionaries and calls BindPosts. BindPosts reads page, pagesize, salary, job and Key, records
 * the chosen salary and job in properties, and fetches one page. The markup uses job_p and
 * salary_p as query-string prefixes that carry one filter forward while another is being chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Hunter
{
    public partial class Posts : System.Web.UI.Page
    {
        /// <summary>
        /// Set by BindPosts from the query string, with 0 meaning no filter. Each must be set
        /// before the markup reads job_p or salary_p.
        /// </summary>
        public int JobTreeID { get; set; }
        public int Salary { get; set; }
        /// <summary>
        /// Prefix that keeps the current salary: Salary 5 gives "?salary=5&amp;", and 0 gives "?".
        /// Either way the caller can simply append its own parameter.
        /// </summary>
        public string job_p
        {
            get
            {
                string str = "";
                if (Salary > 0)
                {
                    str = "?salary=" + Salary.ToString() + "&";
                }
                else
                {
                    str = "?";
                }
                return str;
            }
        }
        /// <summary>
        /// Prefix that keeps the current job category: JobTreeID 7 gives "?job=7&amp;", and 0 or
        /// less gives "?".
        /// </summary>
        public string salary_p
        {
            get
            {
                string str = "";
                if (JobTreeID > 0)
                {
                    str = "?job=" + JobTreeID.ToString() + "&";
                }
                else
                {
                    str = "?";
                }
                return str;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.Hunter;
            SubNav.CurrentNavItem = BrivaNor.Hunter.UC.NavItem.Posts;
            if (!Page.IsPostBack)
            {
                // Only root categories, those whose PID is the string "0", appear as job filters.
                rp_Filter_JobTree.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(BrivaNor.Model.Dictionary.Enums.DictionaryType.JobTree).Where(x => x.PID == "0").ToList(); ;
                rp_Filter_JobTree.DataBind();
                rp_Filter_Salary.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(BrivaNor.Model.Dictionary.Enums.DictionaryType.HunterSalary);
                rp_Filter_Salary.DataBind();
                BindPosts();
            }
        }
        /// <summary>
        /// 绑定职位
        /// </summary>
        private void BindPosts()
        {
            int recordCount = 0;
            int maxPage = 0;
            int? page_temp = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", this.Request, this.Server);
            int? pageSize_temp = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("pagesize", this.Request, this.Server);
            // A missing or below-1 page size falls back to 20, and a missing or below-1 page falls
            // back to 1.
            if (!pageSize_temp.HasValue || pageSize_temp.Value < 1) pageSize_temp = 20;
            if (!page_temp.HasValue || page_temp.Value < 1)
            {
                page_temp = 1;
            }
            BrivaNor.Model.Hunter.Model.PostSearchkey search = new Model.Hunter.Model.PostSearchkey();
            search.HunterSalaryTypeID = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("salary", this.Request, this.Server);
            search.JobTreeID = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("job", this.Request, this.Server);
            search.Key = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_String("Key", this.Request, this.Server);
            // IsPast is set true for every search from this page, as it is for the related lists
            // on Post and in GroupItem.
            search.IsPast = true;
            // Salary and JobTreeID mirror the filters, with 0 when absent, so the link prefixes
            // can rebuild them.
            if (search.HunterSalaryTypeID!=null)
            {
                Salary =(int)search.HunterSalaryTypeID;
            }
            else
            {
                Salary = 0;
            }
            if (search.JobTreeID!=null)
            {
                JobTreeID = (int)search.JobTreeID;
            }
            else
            {
                JobTreeID = 0;
            }
            List<BrivaNor.Model.Hunter.Model.PostListItem> posts = BLL.Hunter.Posts.List(search, page_temp.Value, pageSize_temp.Value, ref recordCount, ref maxPage);
            // A page beyond the last one returns no rows while recordCount stays positive. In that
            // case the page becomes the last one, ceil(recordCount / pageSize), and is fetched
            // again. For example, 45 records at 20 per page gives 45/20 = 2, and since 2*20 < 45,
            // page 3.
            if (posts.Count == 0 && recordCount > 0)
            {
                page_temp = recordCount / pageSize_temp.Value;
                if (page_temp * pageSize_temp < recordCount)
                {
                    page_temp = page_temp + 1;
                }
                posts = BLL.Hunter.Posts.List(search, page_temp.Value, pageSize_temp.Value, ref recordCount, ref maxPage);
            }
            // No rows at all switches to the empty-state panel.
            if (posts.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                Repeater_post.DataSource = posts;
                Repeater_post.DataBind();

                // The pager gets the total, the current page and the page count only when maxPage
                // is positive; otherwise it is hidden.
                if (maxPage > 0)
                {
                    Pager1.NumTotal = recordCount;
                    Pager1.CurrentPage = page_temp.Value < 1 ? 1 : page_temp.Value;
                    Pager1.MaxPage = maxPage;
                }
                else
                {
                    Pager1.Visible = false;
                }
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }

        }
    }
}
