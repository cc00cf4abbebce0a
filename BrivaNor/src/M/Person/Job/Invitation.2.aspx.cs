/*
 * Lists the current user's records of kind Company4Person on a mobile page, ten per page, with
 * _Agree and _Reject commands on each row. Page_Load checks login on each request and binds only
 * on first load. BindCtrls fetches one page by username and kind. Each row command loads the
 * record, changes its status only when the record's PersonPName matches the current user, and then
 * rebinds through BindCtrls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.ApiX.Home;
using BrivaNor.DAL.Config;
using BrivaNor.BLL.CommonFunction.Math;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.PersonYPmanage;
using BrivaNor.Model.PersonYPmanage.Models;
using BrivaNor.Model.PersonYPmanage.Enums;

namespace BrivaNor.M.Person.Job
{
    public partial class Invitation : Class1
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
            // Missing or below-1 page values become 1.
            if (PageNumber == null || PageNumber < 1)
            {
                PageNumber = 1;
            }

            SearchKey model = new SearchKey();
            model.PersonPName = Account.GetCurrentUserUsername();
            model.WhoSend = WhoSendType.Company4Person;

            List<BrivaNor.Model.PersonYPmanage.Models.ListItem> Items = PersonYPmanage.List4Show(model, PageNumber.Value, PageSize, out Count, out PageCount);

            // For a page past the end, the list is rebound with the last page. For example, Count
            // 35 gives 35/10 = 3, and since 30 < 35 the page becomes 4.
            if (Items.Count() == 0 && Count > 0)
            {
                PageNumber = Count / PageSize;
                if (PageNumber * PageSize < Count)
                {
                    PageNumber += 1;
                }
                Items = PersonYPmanage.List4Show(model, PageNumber.Value, PageSize, out Count, out PageCount);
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

                // When PageCount is 0 the pager is hidden rather than configured.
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
        /// <summary>
        /// For both commands, CommandArgument must parse as the integer record ID. A failed parse,
        /// lookup or status change is caught and shown as an alert instead of rebinding.
        /// </summary>
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Agree")
            {
                try
                {
                    string PName = Account.GetCurrentUserUsername();
                    int ID = Convert.ToInt32(e.CommandArgument);
                    BrivaNor.Model.PersonYPmanage.Models.ListItem m = PersonYPmanage.Get(ID);
                    // _Agree sets the status to ToDispose. A missing record, or one owned by
                    // another username compared ignoring case, is left untouched with no message.
                    if (m != null && string.Equals(m.PersonPName, PName, StringComparison.OrdinalIgnoreCase))//只改本人的邀请
                        PersonYPmanage.ChangeStatus(ID, PersonYPmanageStatus.ToDispose);


                    BindCtrls();
                }
                catch (Exception ex)
                {
                    Js.JsWindows4Mobile(this, "拒绝失败！");
                }
            }
            else if (e.CommandName == "_Reject")
            {
                try
                {
                    string PName = Account.GetCurrentUserUsername();
                    int ID = Convert.ToInt32(e.CommandArgument);
                    BrivaNor.Model.PersonYPmanage.Models.ListItem m = PersonYPmanage.Get(ID);
                    // This is the same ownership check as in _Agree; here the status becomes
                    // Reject, and the list is rebound whether or not the status changed.
                    if (m != null && string.Equals(m.PersonPName, PName, StringComparison.OrdinalIgnoreCase))
                        PersonYPmanage.ChangeStatus(ID, PersonYPmanageStatus.Reject);

                    BindCtrls();
                }
                catch (Exception ex)
                {
                    Js.JsWindows4Mobile(this, "拒绝失败！");
                }
            }
        }
    }
}
