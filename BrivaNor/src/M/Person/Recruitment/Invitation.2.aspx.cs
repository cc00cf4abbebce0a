/*
 * Lists, ten per page, the current company user's PersonYPmanage records of the InvitedToApply
 * kind on a mobile page. An optional "s" query value filters by status. Page_Load runs the company
 * login and profile-completion checks and binds only on the first GET. BindCtrls reads "page",
 * queries List4Show, and retries with the last page when the requested one is past the end. It
 * then shows either the grid with its pager or the no-data panel. The "_Delete" row command,
 * reported to the user as cancelling an invitation, deletes the record by id and rebinds.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrivaNor.BLL.PersonYPmanage;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL;
using BrivaNor.BLL.Company;
using BrivaNor.Model.PersonYPmanage.Modles;

namespace BrivaNor.M.Person.Recruitment
{
    public partial class Invitation : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin4Mobile();
            BrivaNor.BLL.Company.Account.CheckIfNeedFinishDetails4Mobile();
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        private void BindCtrls()
        {
            int pagecount = 0;
            int maxpage = 0;
            // A page value that is absent, unparsable or under 1 is turned into 1.
            int? pageIndex = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pagesize = 10;
            if (!pageIndex.HasValue || pageIndex.Value < 1)
            {
                pageIndex = 1;
            }
            BrivaNor.Model.PersonYPmanage.Models.SearchKey k = new Model.PersonYPmanage.Models.SearchKey();
            k.CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            // The InvitedToApply kind restricts the list to invitation records for this company
            // username.
            k.WhoSend = Model.PersonYPmanage.Enums.WhoSendType.InvitedToApply;

            // If "s" is present, its integer is cast directly into the status enum with no range
            // test. If not, no status filter is set.
            int? iStatus = UrlParam.GetCanNullParam_Int("s", Request, Server);
            if (iStatus.HasValue)
            {
                k.Status = (Model.PersonYPmanage.Enums.PersonYPmanageStatus)iStatus.Value;
            }

            // pagecount, the total row count later given to NumTotal, and maxpage are returned
            // through ref parameters.
            List<Model.PersonYPmanage.Models.ListItem> l = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.List4Show(k, pageIndex.Value, pagesize, ref pagecount, ref maxpage);
            // Falls back to the last page when this page is empty but rows exist. With 40 rows:
            // 40/10 = 4, and 40 < 40 is false, so page 4.
            if (l.Count == 0 && pagecount > 0)
            {
                pageIndex = pagecount / pagesize;

                if (pageIndex * pagesize < pagecount)
                {
                    pageIndex = pageIndex + 1;
                }

                l = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.List4Show(k, pageIndex.Value, pagesize, ref pagecount, ref maxpage);
            }
            // Still empty after the fallback means there are no matching invitations, so the grid
            // panel is hidden.
            if (l.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                ItemList.DataSource = l;
                ItemList.DataBind();

                // maxpage 0 hides the pager while keeping the rows.
                if (maxpage > 0)
                {
                    Pager1.NumTotal = pagecount;
                    Pager1.CurrentPage = pageIndex.Value < 1 ? 1 : pageIndex.Value;
                    Pager1.MaxPage = maxpage;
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
        /// The "_Delete" command argument holds the record id.
        /// </summary>
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string un = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                    int id = Convert.ToInt32(e.CommandArgument);
                    // Deleting the record is how an invitation is cancelled on this page.
                    // BindCtrls then reloads the list from the same query values.
                    BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Delete(id);
                    BindCtrls();
                }
                catch (Exception)
                {

                    Js.JsWindows4Mobile(this, "取消邀请失败！");
                }

            }
        }
    }
}
