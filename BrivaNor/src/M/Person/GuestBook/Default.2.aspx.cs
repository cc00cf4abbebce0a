/*
 * Shows the signed-in user's guest book entries on a mobile page, ten per page. Page_Load runs the
 * login check on every request, postbacks included, and binds only on the first load. BindCtrls
 * reads the page number from the "page" query value and limits the search to the current username.
 * It then fetches one page with its total and page count and switches between the data and no-data
 * panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.GuestBook;
using BrivaNor.Model.GuestBook.Model;

namespace BrivaNor.M.Person.GuestBook
{
    public partial class Default : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin4Mobile();

            if (!this.Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        private void BindCtrls()
        {
            int Count = 0;
            int PageCount = 0;
            int? PageNumber = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int PageSize = 10;
            // A missing, zero or negative page value falls back to page 1.
            if (PageNumber == null || PageNumber < 1)
            {
                PageNumber = 1;
            }

            SearchKey model = new SearchKey();

            //获取请求参数中的搜索条件
            model = BrivaNor.BLL.GuestBook.GuestBook.AutoFillSearchKey();
            // This is assigned after AutoFillSearchKey, so the current username replaces any
            // PersonPName that call filled in.
            model.PersonPName = Account.GetCurrentUserUsername();//增加 用户查询条件
            List<BrivaNor.Model.GuestBook.Model.ListItem> Items = BrivaNor.BLL.GuestBook.GuestBook.List4Show(model, PageNumber.Value, PageSize, out Count, out PageCount);

            // A page past the end returns no rows while Count stays positive, so the last page is
            // found by ceiling division and fetched again. For example, Count 23 gives 23/10 = 2,
            // and since 20 < 23 the page becomes 3.
            if (Items.Count() == 0 && Count > 0)
            {
                PageNumber = Count / PageSize;
                if (PageNumber * PageSize < Count)
                {
                    PageNumber += 1;
                }
                Items = BrivaNor.BLL.GuestBook.GuestBook.List4Show(model, PageNumber.Value, PageSize, out Count, out PageCount);
            }

            if (Items.Count() == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                rp_Data.DataSource = Items;
                rp_Data.DataBind();

                // When PageCount is 0 the pager is hidden instead of being configured.
                if (PageCount > 0)
                {
                    Pager1.NumTotal = Count;
                    Pager1.CurrentPage = PageNumber.Value < 1 ? 1 : PageNumber.Value;
                    Pager1.MaxPage = PageCount;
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
