/*
 * Lists the records whose sender type is Person for the logged-in company, ten per page, and lets
 * the company delete them. The list can be narrowed by a status taken from the s query value.
 * Page_Load runs the login and profile checks on every request and binds only on the first load.
 * BindCtrls builds the search key, queries PersonYPmanage and chooses between the data panel and
 * the no-data panel. ItemList_RowCommand deletes a record the company owns and then rebinds.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.PersonYPmanage.Models;
using BrivaNor.Model.PersonYPmanage.Enums;



namespace BrivaNor.Company.Recruitment {
    /// <summary>
    /// 已发送的邀请列表页
    /// </summary>
    public partial class Invitation : Page {

        protected void Page_Load(object sender, EventArgs e) {
            BLL.Company.Account.CheckLogin();
            BLL.Company.Account.CheckIfNeedFinishDetails();

            Nav2.CurrentNavItem = UserControls.NavItem.Recruitment;

            if (!Page.IsPostBack) {
                BindCtrls();
            }
        }

        #region private functions

        private void BindCtrls() {
            int realRowCount = 0;
            int maxPage = 0;

            int? page = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int rows = 10;
            if (page == null || page.Value < 1) { page = 1; }

            SearchKey key = new SearchKey();
            key.CompanyPName = BLL.Company.Account.GetCurrentUserUsername();
            key.WhoSend = WhoSendType.Company;

            // When s is present, its integer is cast straight to PersonYPmanageStatus, so ?s=2
            // filters by the enum member whose value is 2. When s is absent, Status keeps the
            // default that SearchKey gives it.
            int? tmpint = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("s", Request, Server);
            if (tmpint != null) {
                key.Status = (PersonYPmanageStatus)tmpint.Value;
            }

            List<Model.PersonYPmanage.Models.ListItem> list = BLL.PersonYPmanage.PersonYPmanage.List4Show(key, page.Value, rows, out realRowCount, out maxPage);

            // If the requested page is empty while any row matches, the list is queried
            // again with a page number recomputed from realRowCount.
            if (list.Count == 0 && realRowCount > 0) {
                page = realRowCount / rows;
                if (page * rows < realRowCount) { page = page + 1; }
                list = BLL.PersonYPmanage.PersonYPmanage.List4Show(key, page.Value, rows, out realRowCount, out maxPage);
            }

            if (list.Count == 0) {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            } else {
                ItemList.DataSource = list;
                ItemList.DataBind();


                // The pager gets its total, current page and maxPage from the same List4Show call
                // that filled the grid, so the two agree.
                if (maxPage > 0) {
                    Pager1.NumTotal = realRowCount;
                    Pager1.CurrentPage = page.Value < 1 ? 1 : page.Value;
                    Pager1.MaxPage = maxPage;
                } else {
                    Pager1.Visible = false;
                }

                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
        }

        #endregion

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e) {
            if (e.CommandName == "_Delete") {
                try {
                    string currusername = BLL.Company.Account.GetCurrentUserUsername();
                    int dataid = Convert.ToInt32(e.CommandArgument);
                    Model.PersonYPmanage.Models.ListItem m = BLL.PersonYPmanage.PersonYPmanage.Get(dataid);
                    // Only the company named on the record may delete it. A missing record, or one
                    // owned by another company, skips the delete without an error.
                    if (m != null && m.CompanyPName == currusername) {
                        BLL.PersonYPmanage.PersonYPmanage.Delete(dataid);
                    }

                    BindCtrls();
                } catch (Exception exc) {
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "取消邀请失败！");
                }
            }
        }
    }
}
