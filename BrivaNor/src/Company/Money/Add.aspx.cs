/*
 * Lists the company's top-up records, ten per page. Page_Load checks the login and binds only on
 * the first load. BindCtrls asks Money.List4Show for the current company's records with IsAddMoney
 * set to true, then shows either the grid with its pager or the no-data panel.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

using BrivaNor.Model.Company.Money.Model;

namespace BrivaNor.Company.Money {
    /// <summary>
    /// 充值记录
    /// </summary>
    public partial class Add : Page {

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
            // A null page value, or one below 1, becomes 1, so ?page=0 shows the first page.
            if (page == null || page.Value < 1) { page = 1; }

            SearchKey key = new SearchKey();
            key.CompanyPName = BLL.Company.Account.GetCurrentUserUsername();
            // This flag is the only difference from the query in Cost, which sets it to false.
            key.IsAddMoney = true;

            List<MoneyListItem> list = BLL.Company.Money.List4Show(key, page.Value, rows, out realRowCount, out maxPage);

            // When the requested page comes back empty while any row matches, the list
            // is fetched again with a page number recomputed from realRowCount.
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

                // The pager is set up only when List4Show reports at least one page; otherwise it
                // is hidden and the grid shows alone.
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
