/*
 * Lists the current user's Soldaria records on a mobile page, ten per page, with a delete command
 * on each row. Page_Load checks login on every request and binds only on first load. BindCtrls
 * fetches one page filtered by username, and the row command deletes a record and rebinds through
 * BindCtrls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.Soldaria;

namespace BrivaNor.M.Person.Soldaria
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
            // Missing or below-1 page values fall back to 1.
            if (PageNumber == null || PageNumber < 1)
            {
                PageNumber = 1;
            }

            Model.Soldaria.Models.SearchKey model = new Model.Soldaria.Models.SearchKey();
            model.PersonPName = Account.GetCurrentUserUsername();

            List<Model.Soldaria.Models.ListItem> Items = BrivaNor.BLL.Soldaria.Soldaria.List4Show(model, PageNumber.Value, PageSize, out Count, out PageCount);

            // An empty page with Count above 0 is past the end, as after deleting the only row of
            // the last page. The last page is then recomputed: for example, Count 10 gives 10/10 =
            // 1, and since 10 is not < 10 the page stays 1.
            if (Items.Count() == 0 && Count > 0)
            {
                PageNumber = Count / PageSize;
                if (PageNumber * PageSize < Count)
                {
                    PageNumber += 1;
                }
                Items = BrivaNor.BLL.Soldaria.Soldaria.List4Show(model, PageNumber.Value, PageSize, out Count, out PageCount);
            }

            if (Items.Count() == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                ItemList.DataSource = Items;
                ItemList.DataBind();

                // A PageCount of 0 hides the pager. Otherwise CurrentPage is floored at 1 before
                // being set.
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

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string PName = Account.GetCurrentUserUsername();
                    int ID = Convert.ToInt32(e.CommandArgument);
                    // The row's CommandArgument goes to Delete as an integer ID. A non-numeric
                    // argument or a failing delete ends in the failure alert, and the list is
                    // rebound only when the delete succeeds.
                    BrivaNor.BLL.Soldaria.Soldaria.Delete(ID);

                    BindCtrls();
                }
                catch (Exception ex)
                {
                    Js.JsWindows4Mobile(this, "删除失败！");
                }
            }
        }
    }
}
