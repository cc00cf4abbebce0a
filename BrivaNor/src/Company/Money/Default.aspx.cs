/*
 * Shows the company's remaining balance and a paged list of its money records, ten per page.
 * Page_Load checks only the login, not profile completion, and binds on the first load. BindCtrls
 * reads the balance from Money.GetRemainAmount. It then pages through Money.List4Show with a key
 * that holds only the company username, and switches between the data panel and the no-data panel.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

using BrivaNor.Model.Company.Money.Model;


namespace BrivaNor.Company.Money {
    /// <summary>
    /// 财务中心
    /// </summary>
    public partial class Default : Page {

        protected void Page_Load(object sender, EventArgs e) {
            BLL.Company.Account.CheckLogin();

            Nav2.CurrentNavItem = UserControls.NavItem.Money;

            if (!Page.IsPostBack) {
                BindCtrls();
            }
        }

        #region private functions
        private void BindCtrls() {
            string currusername = BLL.Company.Account.GetCurrentUserUsername();

            // The balance label is filled before the list query, so it shows even when there are
            // no records.
            l_RemainAmount.Text = BLL.Company.Money.GetRemainAmount(currusername).ToString();

            int realRowCount = 0;
            int maxPage = 0;

            int? page = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int rows = 10;
            if (page == null || page.Value < 1) { page = 1; }

            SearchKey key = new SearchKey();
            // IsAddMoney is left unset here, while Add sets it to true and Cost sets it to false.
            key.CompanyPName = currusername;

            List<MoneyListItem> list = BLL.Company.Money.List4Show(key, page.Value, rows, out realRowCount, out maxPage);

            // If the requested page is empty while any row matches, the list is queried
            // once more with a page number recomputed from realRowCount.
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
