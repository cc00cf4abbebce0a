/*
 * Lists hunter posts with filters for industry category and salary type, plus a pager. On first
 * load it binds both filter lists from the dictionary, then reads page, pagesize, salary, job and
 * Key from the URL. Those values go into a search passed to the BLL list call, which fills the
 * total row count and page count through ref. The salary and job values are copied into properties
 * that the markup reads through job_p and salary_p, so each filter link keeps the other filter.
 * Postbacks skip all binding.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using BrivaNor.UC.Common;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.Dictionary;
using BrivaNor.Model.Hunter.Model;

namespace BrivaNor.Hunter
{
    public partial class Posts : System.Web.UI.Page
    {
        /// <summary>
        /// Set only by BindPosts, 0 when no job filter is given. Because binding runs only on first
        /// load, it stays 0 on postbacks.
        /// </summary>
        public int JobTreeID { get; set; }
        public int Salary { get; set; }

        /// <summary>
        /// Query-string prefix that carries the salary filter into links: Salary 3 gives
        /// "?salary=3&amp;", 0 gives "?", so whatever parameter follows always starts a valid
        /// query.
        /// </summary>
        public string job_p
        {
            get
            {
                string p = "";
                if (Salary > 0)
                {
                    p = "?salary=" + Salary + "&";
                }
                else
                {
                    p = "?";
                }
                return p;
            }
        }
        /// <summary>
        /// Mirror of job_p for the job filter: JobTreeID 12 gives "?job=12&amp;", 0 gives "?".
        /// </summary>
        public string salary_p
        {
            get
            {
                string p = "";
                if (JobTreeID > 0)
                {
                    p = "?job=" + JobTreeID + "&";
                }
                else
                {
                    p = "?";
                }
                return p;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            //设置当前所在导航
            Nav.CurrentNavItem = NavItem.Hunter;
            SubNav.CurrentNavItem = BrivaNor.Hunter.UC.NavItem.Posts;

            // Dictionary lists and results are bound only on the first request; on postback the
            // controls keep their bound data through view state.
            if (!this.Page.IsPostBack)
            {
                //显示3级职业分类
                this.rp_Filter_JobTree.DataSource = DBDictionary.GetDicData(DictionaryType.HangYe).Where(x => x.PID == "0").ToList();
                rp_Filter_JobTree.DataBind();

                //工资待遇
                this.rp_Filter_Salary.DataSource = DBDictionary.GetDicData(DictionaryType.SalaryType);
                this.rp_Filter_Salary.DataBind();

                BindPosts();
            }
        }

        /// <summary>
        /// Fills the post repeater and pager from URL parameters, or shows the no-data panel when
        /// nothing matches.
        /// </summary>
        private void BindPosts()
        {
            int correctpage = 0;
            int totalrows = 0;
            int? page = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int? pagesize = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("pagesize", Request, Server);
            // Missing or non-positive values fall back to 20 rows per page and page 1.
            if (pagesize == null || pagesize.Value < 1)
                pagesize = 20;
            if (page == null || page.Value < 1)
                page = 1;

            PostSearchkey search = new PostSearchkey();
            search.HunterSalaryTypeID = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("salary", Request, Server);
            search.JobTreeID = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("job", Request, Server);
            search.Key = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_String("Key", Request, Server);
            search.IsPast = true;
            List<PostListItem> list;
            // These must be set before rendering so job_p and salary_p reflect the active filters.
            if (search.HunterSalaryTypeID != null)
            {
                Salary = (int)search.HunterSalaryTypeID;
            }
            else
                Salary = 0;

            if (search.JobTreeID != null)
            {
                JobTreeID = (int)search.JobTreeID;
            }
            else
                JobTreeID = 0;

            // totalrows and correctpage come back through ref; correctpage is later used as the
            // page count.
            list = BLL.Hunter.Posts.List(search, page.Value, pagesize.Value, ref totalrows, ref correctpage);

            //当用户输入page一个大数值时，修正page
            if (list.Count == 0 && totalrows > 0)
            {
                // Moves to the last page when the requested page lies past the data: 45 rows at 20
                // per page gives 45/20 = 2, and 40 < 45 bumps it to 3; with 40 rows it stays at 2.
                page = totalrows / pagesize.Value;
                if (page * pagesize < totalrows)
                {
                    page = page + 1;
                }
                list = BLL.Hunter.Posts.List(search, page.Value, pagesize.Value, ref totalrows, ref correctpage);
            }

            //如果没有获取到数据,出错返回
            if (list.Count == 0)
            {
                // Reached when the search matches no rows at all, since the retry above covers
                // pages past the end.
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
                return;
            }

            this.Repeater_post.DataSource = list;
            this.Repeater_post.DataBind();
            int totalpage = correctpage;

            //分页……
            if (totalpage > 0)
            {
                this.Pager1.NumTotal = totalrows;
                // The page is already at least 1 here, so the guard only keeps the pager from ever
                // showing page 0.
                this.Pager1.CurrentPage = page.Value < 1 ? 1 : page.Value;
                this.Pager1.MaxPage = totalpage;
            }
            else
            {
                // A page count of 0 from the BLL hides the pager while the rows still show.
                this.Pager1.Visible = false;
            }

            this.Panel_data.Visible = true;
            this.Panel_nodata.Visible = false;
        }
    }
}
