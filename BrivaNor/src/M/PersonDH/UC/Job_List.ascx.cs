/*
 * Mobile job list control. On the first request it queries posts of the ListType set by the host
 * page and binds them to rp_jobs with a pager and a total count. It also fills ten filter
 * dropdowns from dictionary types. BindPosts builds the search key through
 * Posts.AutoFillPostSearchKey and passes its keyword to SearchLogs.AssHistory. It then asks
 * Posts.List4Show_Rich for one page, retrying with the last page when the requested one lies past
 * the end. Host pages set ListType in their own Page_Load, which ASP.NET runs before this
 * control's Load.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.Model.Company.Post.Model;

namespace BrivaNor.M.PersonDH.UC
{
    /// <summary>
    /// 首页前的job_list
    /// </summary>
    public partial class Job_List : System.Web.UI.UserControl
    {
        /// <summary>
        /// 搜索关键词
        /// </summary>
        public PostSearchKey key { get; set; }
        /// <summary>
        /// 列表标题
        /// </summary>
        public string ListTitle { get; set; }
        /// <summary>
        /// 列表类型
        /// </summary>
        public PostListType ListType { get; set; }

        protected void Page_Load( object sender, EventArgs e )
        {
            // Only on the first request; a postback neither re-queries nor refills the dropdowns
            // here.
            if( !Page.IsPostBack )
            {
                BindPosts();
                ddl_City.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.City );
                ddl_CompanySize.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.CompanySize );
                ddl_Education.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.Education );
                ddl_Experience.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.Experience );
                ddl_JobTree.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.Job );
                ddl_JobType.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.EmploymentType );
                ddl_NatureofCompany.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.CompanyNature );
                ddl_PublishDate.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.PublishDate );
                ddl_Salary.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.Salary );
                ddl_Trade.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.Trade );
                

            }

        }

        private void BindPosts()
        {
            int listCount = 0;
            int pageCount = 0;

            // page and pagesize come from URL parameters. A missing pagesize defaults to 10, and a
            // missing or below-1 page becomes 1.
            int? pageindex = UrlParam.GetCanNullParam_Int( "page", this.Request, this.Server );
            int? psize = UrlParam.GetCanNullParam_Int( "pagesize", this.Request, this.Server );
            if( !psize.HasValue )
                psize = 10;

            if( !pageindex.HasValue || pageindex.Value < 1 )
                pageindex = 1;

             // The key property is replaced here, so any key a caller assigned before Load is
             // discarded.
             key = BrivaNor.BLL.Company.Posts.AutoFillPostSearchKey();

             BrivaNor.BLL.Company.SearchLogs.AssHistory( key.Keyword );
             // ListType from the host page overrides whatever list type the filled key held.
             key.ListType = ListType;

            // listCount and pageCount are passed by ref and come back holding the total matching
            // posts and the total pages.
            List<PostListItemRich> posts=BrivaNor.BLL.Company.Posts.List4Show_Rich( key, pageindex.Value, psize.Value, ref listCount, ref pageCount );
           

                int? fixedCurrentPage;
                // A page past the end returns no posts while listCount is positive, so the last
                // page is found by rounded-up division. With 23 posts at 10 per page, 23/10 = 2
                // and 20 < 23, so page 3.
                if( posts.Count == 0 && listCount > 0 )
                {
                    pageindex = listCount / psize.Value;
                    fixedCurrentPage = pageindex * psize.Value;
                    if( fixedCurrentPage < listCount )
                        pageindex = pageindex + 1;
                    posts = BrivaNor.BLL.Company.Posts.List4Show_Rich( key, pageindex.Value, psize.Value, ref listCount, ref pageCount );
                }

                // The total is written even when nothing matches, showing 0.
                l_total.Text = listCount.ToString();
                if( posts.Count == 0 )
                {
                    Panel_data.Visible = false;
                    Panel_nodata.Visible = true;
                }
                else
                {
                    rp_jobs.DataSource = posts;
                    rp_jobs.DataBind();
                    int _pagecount = pageCount;
                    // The pager is configured only when at least one page is reported; otherwise
                    // it is hidden.
                    if( _pagecount > 0 )
                    {
                        Pager.NumTotal = listCount;
                        Pager.CurrentPage = pageindex.Value < 1 ? 1 : pageindex.Value;
                        Pager.MaxPage = _pagecount;
                    }
                    else
                    {
                        Pager.Visible = false;
                    }

                    Panel_data.Visible = true;
                    Panel_nodata.Visible = false;
                }
        }
    }
}
