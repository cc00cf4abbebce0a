/*
 * Lists news items, 20 per page, for the news class given by the optional id value. BindNews sets
 * ClassName from that class when it exists, reads the page number through UrlParam and asks
 * News.List for that page. When the page lies past the end, it retries on the last page. The
 * result fills the repeater and pager, or switches to the no-data panel.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.M.News
{
    public partial class List : System.Web.UI.Page
    {
        public string ClassName = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindNews();
            }
        }

        private void BindNews()
        {
            BrivaNor.Model.News.Model.SearchKey key = new Model.News.Model.SearchKey();
            // A null id leaves the key's class unset, so no class lookup happens and ClassName
            // stays empty.
            key.NewsClasID = UrlParam.GetCanNullParam_Int("id", Request, Server);
            if (key.NewsClasID.HasValue)
            {
                BrivaNor.Model.Dictionary.Model.DicItem item = BrivaNor.BLL.News.News.GetNewsClasse(key.NewsClasID.Value);
                // GetNewsClasse may return null for an unknown id; then ClassName keeps its
                // default.
                if (item != null)
                    ClassName = item.Name;
            }


            if (!IsPostBack)
            {
                #region 参数
                int intItemCount = 0;
                int intPageCount = 0;
                int iPageSize = 20;

                int? CurrentPage = UrlParam.GetCanNullParam_Int("page", Request, Server);
                // A missing page value, or one below 1, is treated as page 1.
                if (!CurrentPage.HasValue || CurrentPage.Value < 1)
                    CurrentPage = 1;
                #endregion

                List<Model.News.Model.MinList> list = BrivaNor.BLL.News.News.List(key, CurrentPage.Value, iPageSize, out intItemCount, out intPageCount);

                if (list.Count == 0 && intItemCount > 0)
                {
                    // The last page is the ceiling of the count over the page size: 61 items at 20
                    // per page give 3, and 60 < 61 raises it to 4.
                    CurrentPage = (int)intItemCount / iPageSize;
                    if (CurrentPage * iPageSize < intItemCount)
                        CurrentPage++;
                    list = BrivaNor.BLL.News.News.List(key, CurrentPage.Value, iPageSize, out intItemCount, out intPageCount);
                }

                if (list.Count == 0)
                {
                    Panel_data.Visible = false;
                    Panel_nodata.Visible = true;
                }
                else
                {
                    rp_news.DataSource = list;
                    rp_news.DataBind();
                    // With a page count of 0 the pager is hidden, but the bound rows remain
                    // visible.
                    if (intPageCount > 0)
                    {
                        Pager1.NumTotal = intItemCount;
                        Pager1.CurrentPage = CurrentPage.Value < 1 ? 1 : CurrentPage.Value;
                        Pager1.MaxPage = intPageCount;
                    }
                    else
                        this.Pager1.Visible = false;
                    Panel_data.Visible = true;
                    Panel_nodata.Visible = false;
                }

            }


        }
    }
}
