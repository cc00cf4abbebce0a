/*
 * Lists the records whose sender type is Company for the logged-in company, ten per page, and lets
 * the company delete them. Page_Load runs the login and profile checks on every request, but calls
 * BindCtrls only on the first load. BindCtrls reads the page number from the URL, queries
 * PersonYPmanage.List4Show, and shows either the data panel or the no-data panel.
 * ItemList_RowCommand deletes a record only if the company owns it, then calls BindCtrls again so
 * the grid shows the change.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;



namespace BrivaNor.Company.Recruitment {
    /// <summary>
    /// 企业收到的求职简历列表
    /// </summary>
    public partial class FavoriteResumes : Page {

        protected void Page_Load(object sender, EventArgs e) {
            BLL.Company.Account.CheckLogin();
            BLL.Company.Account.CheckIfNeedFinishDetails();

            Nav2.CurrentNavItem = UserControls.NavItem.Recruitment;

            // Postbacks skip binding, so the grid keeps its rows through view state; the grid is
            // rebound only after a delete.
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
            // A null page value, or one below 1, becomes 1, so ?page=-3 reads as page 1 and
            // List4Show never gets a page below 1.
            if (page == null || page.Value < 1) { page = 1; }

            Model.PersonYPmanage.Models.SearchKey key = new Model.PersonYPmanage.Models.SearchKey();
            key.CompanyPName = BLL.Company.Account.GetCurrentUserUsername();
            key.WhoSend = Model.PersonYPmanage.Enums.WhoSendType.Companyfavorite;

            List<Model.PersonYPmanage.Models.ListItem> list = BLL.PersonYPmanage.PersonYPmanage.List4Show(key, page.Value, rows, out realRowCount, out maxPage);

            // This runs only when the requested page came back empty while any row matches.
            // The list is then fetched a second time with a page number recomputed from
            // realRowCount.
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
                    // A company can delete a record only when its name is on that record. An id
                    // that belongs to another company is ignored without an error, and the grid is
                    // still rebound.
                    if (m != null && m.CompanyPName == currusername) {
                        BLL.PersonYPmanage.PersonYPmanage.Delete(dataid);
                    }

                    BindCtrls();
                } catch (Exception exc) {
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "删除失败！");
                }
            }
        }
    }
}
