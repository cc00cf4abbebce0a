/*
 * Lists the job applications tied to the current company, ten per page, and lets the company
 * delete them. BindCtrls reads the page number and an optional status filter from the URL, queries
 * List4Show (which returns the counts by ref), and switches between the data panel and the empty
 * panel. The row command handler checks ownership before deleting and then rebinds the list.
 */
using System;
using System.Collections.Generic;
 
 
 
 
using System.Web.UI;
using System.Web.UI.WebControls;

using BrivaNor.BLL.Company;

using BrivaNor.Model.PersonYPmanage.Models;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.BLL.PersonYPmanage;

namespace BrivaNor.Company.Recruitment
{
    public partial class ApplyJob : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            Account.CheckIfNeedFinishDetails();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Recruitment;
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        private void BindCtrls()
        {
            int numTotal = 0, maxPage = 0;
            // A missing page number, or one below 1, falls back to page 1.
            int? page = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int numPerPage = 10;
            if (!page.HasValue || page < 1)
                page = 1;

            SearchKey skey = new SearchKey();
            skey.CompanyPName = Account.GetCurrentUserUsername();
            // Filters to records under this company's username with WhoSend set to Company. When
            // the s parameter is present, it is cast directly to PersonYPmanageStatus.
            skey.WhoSend = WhoSendType.Company;
            int? status = UrlParam.GetCanNullParam_Int("s", Request, Server);
            if (status.HasValue)
            {
                skey.Status = (PersonYPmanageStatus)status.Value;
            }
            List<BrivaNor.Model.PersonYPmanage.Models.ListItem> list = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.List4Show(skey, page.Value, numPerPage, ref numTotal, ref maxPage);
            // When the requested page lies past the end, the last page is computed as a ceiling
            // and fetched again. For example, with numTotal 23, 23/10 = 2, and since 20 < 23 the
            // page becomes 3.
            if (list.Count == 0 && numTotal > 1)
            {
                page = numTotal / numPerPage;
                if (page * numPerPage < numTotal)
                    page += 1;
                list = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.List4Show(skey, page.Value, numPerPage, ref numTotal, ref maxPage);
            }
            if (list.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                ItemList.DataSource = list;
                ItemList.DataBind();
                // The pager is configured only when List4Show reports at least one page; otherwise
                // it is hidden.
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
        /// <summary>
        /// Handles only the _Delete command, whose CommandArgument carries the record id.
        /// </summary>
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string username = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                    int id = Convert.ToInt32(e.CommandArgument);
                    BrivaNor.Model.PersonYPmanage.Models.ListItem li = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Get(id);
                    // Deletes only when the record exists and belongs to the logged-in company. A
                    // missing record, another owner, a bad id or any exception all show the same
                    // failure message.
                    if (li == null || li.CompanyPName != Account.GetCurrentUserUsername())
                    {
                        Js.RichJsWindows(this, "删除失败！");
                        return;
                    }
                    BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Delete(id);
                    // Rebinding after the delete refreshes the grid and the pager counts.
                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(this, "删除失败！");
                }
            }
        }
    }
}
