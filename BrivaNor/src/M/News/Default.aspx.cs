/*
 * Lists news items twenty per page, optionally filtered by the news class given in the id URL
 * parameter, and binds them to rp_news with a pager. On the first request Page_Load calls
 * BindNews, which resolves the class name, reads the page number, and queries BLL.News.News.List.
 * When the requested page lies past the end, it queries again for the last page. Panels switch
 * between the list and a no-data view depending on whether any rows came back.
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

namespace BrivaNor.M.News
{
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// Stays empty unless id is present and BLL.News.News.GetNewsClasse finds a class for it.
        /// </summary>
        public string ClassName = "";
        protected void Page_Load( object sender, EventArgs e )
        {
            if( !Page.IsPostBack )
            {
                BindNews();
            }
        }

        private void BindNews()
        {
            BrivaNor.Model.News.Model.SearchKey key = new Model.News.Model.SearchKey();
            // A missing or unparsable id leaves NewsClasID null, so the list is not narrowed to
            // one class.
            key.NewsClasID = UrlParam.GetCanNullParam_Int( "id", Request, Server );
            if( key.NewsClasID.HasValue )
            {
                int? tid = key.NewsClasID;
                Model.Dictionary.Model.DicItem item = BLL.News.News.GetNewsClasse( tid.Value );
                if( item != null )
                    ClassName = item.Name;
            }
            //绑定数据
            if( !IsPostBack )
            {

                int listCount = 0;
                int pageCount = 0;
                int psize = 20;

                int? pageindex = UrlParam.GetCanNullParam_Int( "page", this.Request, this.Server );
                // A missing, zero or negative page number becomes 1.
                if( !pageindex.HasValue || pageindex.Value < 1 )
                    pageindex = 1;


                var dt_news = BLL.News.News.List( key, pageindex.Value, psize, out listCount, out pageCount );

                int? fixedCurrentPage;
                // A page past the end returns no rows while listCount is still positive, so this
                // finds the last page by rounded-up division. With 45 items at 20 per page, 45/20
                // = 2 and 2*20 = 40 < 45, so page 3. With 40 items it gives 2, and 40 < 40 fails,
                // so page 2.
                if( dt_news.Count == 0 && listCount > 0 )
                {
                    pageindex = listCount / psize;
                    fixedCurrentPage = pageindex * psize;
                    if( fixedCurrentPage < listCount )
                        pageindex = pageindex + 1;
                    // The second query refreshes listCount and pageCount, and pageindex now holds
                    // the corrected page for the pager.
                    dt_news = BLL.News.News.List( key, pageindex.Value, psize, out listCount, out pageCount );
                }

                // Still empty at this point means no news matches at all.
                if( dt_news.Count == 0 )
                {
                    Panel_data.Visible = false;
                    Panel_nodata.Visible = true;
                }
                else
                {
                    rp_news.DataSource = dt_news;
                    rp_news.DataBind();
                    int _pagecount = pageCount;
                    // The pager is only filled when the query reports at least one page; otherwise
                    // it is hidden.
                    if( _pagecount > 0 )
                    {
                        Pager1.NumTotal = listCount;
                        Pager1.CurrentPage = pageindex.Value < 1 ? 1 : pageindex.Value;
                        Pager1.MaxPage = _pagecount;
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
