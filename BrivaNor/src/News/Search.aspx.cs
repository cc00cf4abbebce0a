/*
 * Shows a paged list of news articles matching the "key" query parameter, and uses the keyword
 * itself as the page heading. The list is bound only on first load. The "page" parameter is raised
 * to at least 1, and a page past the end is replaced by the last page before fetching again. An
 * empty result shows the no-data panel, and the pager appears only when at least one page exists.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

using BrivaNor.BLL.Company;
using BrivaNor.Model.News.Model;


namespace BrivaNor.News
{
    public partial class Search : System.Web.UI.Page
    {
        /// <summary>
        /// This default heading is replaced on every request by the keyword, which may be null.
        /// </summary>
        public string ClassName = "查询结果";

        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.News;

            SearchKey key = new SearchKey();
            key.keyword = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_String("key", Request, Server);
            ClassName = key.keyword;

            if(!IsPostBack)
            {
                int totalCount = 0;
                int totalPage = 0;
                int PageSize = 20;

                int? CurrentIndex = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
                // A missing, zero or negative page number becomes page 1.
                if (CurrentIndex == null || CurrentIndex < 1) { CurrentIndex = 1; }
                var newsList = BLL.News.News.List(key, CurrentIndex.Value, PageSize, out totalCount, out totalPage);

                // For example, 20 results at 20 per page gives 20/20 = 1, and since 1*20 is not
                // below 20 the last page stays 1.
                if (newsList.Count == 0 && totalCount > 0)
                {
                    CurrentIndex = totalCount / PageSize;
                    if (CurrentIndex * PageSize < totalCount) { CurrentIndex = CurrentIndex + 1; }
                    newsList = BLL.News.News.List(key, CurrentIndex.Value, PageSize, out totalCount, out totalPage);
                }

                // The no-data panel is shown only when both the first fetch and the retry return
                // nothing.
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

                    // When the query reports zero pages, the pager is hidden rather than
                    // configured.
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
