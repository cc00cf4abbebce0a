/*
 * Shows a paged list of news articles, filtered by the category in the "id" query parameter when
 * one is given. The category name is resolved on every request into ClassName for the page
 * heading. The list itself is bound only on first load. The "page" parameter is raised to at least
 * 1; if that page is past the end, the last page is computed and fetched again. An empty result
 * swaps the data panel for the no-data panel, and the pager is shown only when there is at least
 * one page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

using BrivaNor.BLL.Company;
using BrivaNor.Model.News.Model;

namespace BrivaNor.News
{
    public partial class List : System.Web.UI.Page
    {
        /// <summary>
        /// This heading is kept when no category id is given or the id matches no category.
        /// </summary>
        public string ClassName = "全部文章";

        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.News;

            SearchKey key = new SearchKey();
            // A null id leaves the search key without a category and skips the name lookup below.
            key.NewsClasID = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("id", Request, Server);

            if (key.NewsClasID != null)
            {
                var _classe = BLL.News.News.GetNewsClasse(key.NewsClasID.Value);
                if (_classe != null)
                {
                    ClassName = _classe.Name;
                }
            }
            
            if(!IsPostBack)
            {

                int totalCount = 0;
                int totalPage = 0;
                int PageSize = 20;

                int? CurrentIndex = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
                // A missing, zero or negative page number becomes page 1.
                if (CurrentIndex == null || CurrentIndex < 1) { CurrentIndex = 1; }
                List<MinList> newsList = BLL.News.News.List(key, CurrentIndex.Value, PageSize, out totalCount, out totalPage);

                // The requested page is past the end. The last page is the total divided by the
                // page size, rounded up. For example, 45 items at 20 per page gives 45/20 = 2, and
                // since 2*20 < 45 the page becomes 3.
                if (newsList.Count == 0 && totalCount > 0)
                {
                    CurrentIndex = totalCount / PageSize;
                    if (CurrentIndex * PageSize < totalCount) { CurrentIndex = CurrentIndex + 1; }
                    newsList = BLL.News.News.List(key, CurrentIndex.Value, PageSize, out totalCount, out totalPage);
                }

                // Only a truly empty result reaches this branch, because the retry above has
                // already run.
                if (newsList.Count == 0)
                {
                    Panel_data.Visible = false;
                    Panel_nodata.Visible = true;
                }
                else
                {
                    rp_news.DataSource = newsList;
                    rp_news.DataBind();

                    int _pcount = totalPage;

                    // The pager is configured only when the query reports at least one page;
                    // otherwise it is hidden.
                    if (_pcount > 0)
                    {

                        Pager1.NumTotal = totalCount;
                        Pager1.CurrentPage = CurrentIndex.Value < 1 ? 1 : CurrentIndex.Value;
                        Pager1.MaxPage = _pcount;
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
}
