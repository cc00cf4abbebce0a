/*
 * Shows the current user's guest book entries ten at a time on a mobile page, after a login check
 * that runs on every request. Page_Load binds only on the first request. BindCtrls reads the page
 * number from the URL, builds the search key with AutoFillSearchKey plus the current username, and
 * asks List4Show for one page. A page past the end is replaced by the last page, and then either
 * the data panel with its pager or the no-data panel is shown.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BrivaNor.BLL.GuestBook;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.GuestBook.Model;

namespace BrivaNor.M.Person.GuestBook
{
    /// <summary>
    /// 访问记录
    /// </summary>
    public partial class Default : BrivaNor.Class1
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            BLL.Person.Account.CheckLogin4Mobile();
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        /// <summary>
        /// 绑定控件
        /// </summary>
        private void BindCtrls()
        {
            int numTotal = 0;
            int maxPage = 0;
            // A missing or non-positive page parameter becomes 1, so List4Show always gets page 1
            // or higher.
            int? page = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", this.Request, this.Server);
            int pageSize = 10;
            if (!page.HasValue || page.Value < 1)
            {
                page = 1;
            }

            SearchKey searchKey = new SearchKey();
            searchKey = BLL.GuestBook.GuestBook.AutoFillSearchKey();
            searchKey.PersonPName = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            List<BrivaNor.Model.GuestBook.Model.ListItem> itemList = BLL.GuestBook.GuestBook.List4Show(searchKey, page.Value, pageSize, out numTotal, out maxPage);
            // An empty page while records exist means the requested page lies past the end. The
            // last page is numTotal divided by pageSize, rounded up: 23 records give 23/10 = 2,
            // and 20 < 23 lifts it to 3.
            if (itemList.Count == 0 && numTotal > 0)
            {
                page = numTotal / pageSize;
                if (page * pageSize < numTotal)
                    page++;
                itemList = BLL.GuestBook.GuestBook.List4Show(searchKey, page.Value, pageSize, out numTotal, out maxPage);
            }
            if (itemList.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                rp_Data.DataSource = itemList;
                rp_Data.DataBind();

                if (maxPage > 0)
                {
                    Pager1.NumTotal = numTotal;
                    Pager1.CurrentPage = page.Value < 1 ? 1 : page.Value;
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
