/*
 * Lists the company's spending records, ten per page. Page_Load checks the login and binds only on
 * the first load. BindCtrls calls Money.List4Show with the current company username and IsAddMoney
 * set to false, then shows either the grid with its pager or the no-data panel.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

using BrivaNor.Model.Company.Money.Model;

namespace BrivaNor.Company.Money {
    /// <summary>
    /// 销费记录
    /// </summary>
    public partial class Cost : Page {

        protected void Page_Load(object sender, EventArgs e) {
            BLL.Company.Account.CheckLogin();

            Nav2.CurrentNavItem = UserControls.NavItem.Money;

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
            // A null page value, or one below 1, becomes 1, so List4Show never gets a page below
            // 1.
            if (page == null || page.Value < 1) { page = 1; }

            SearchKey key = new SearchKey();
            key.CompanyPName = BLL.Company.Account.GetCurrentUserUsername();
            // Cost and Add run the same query and differ only in this flag: false here, true
            // there.
            key.IsAddMoney = false;

            List<MoneyListItem> list = BLL.Company.Money.List4Show(key, page.Value, rows, out realRowCount, out maxPage);

            // If the requested page is empty while any row matches, the list is queried
            // again with a page number recomputed from realRowCount.
            if (list.Count == 0 && realRowCount > 0) {
                page = realRowCount / rows;
                if (page * rows < realRowCount) { page = page + 1; }
                list = BLL.Company.Money.List4Show(key, page.Value, rows, out realRowCount, out maxPage);
            }

            if (list.Count == 0) {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            } else {
                ItemList.DataSource = list;
                ItemList.DataBind();

                // The pager takes its total, current page and maxPage from the same List4Show call
                // as the grid; when maxPage is 0 the pager is hidden.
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

        }
    }
}
