/*
 * Lists the résumés the logged-in company has downloaded, ten per page, and lets it remove
 * entries. Page_Load runs the login and profile checks on every request and binds only on the
 * first load. BindCtrls calls Download.List with a key that holds the company username, then shows
 * either the grid with its pager or the no-data panel. ItemList_RowCommand passes the row id and
 * the current username to Download.Delete, then rebinds.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.Company.Download.Model;




namespace BrivaNor.Company.Recruitment {
    /// <summary>
    /// 已下载的简历列表
    /// </summary>
    public partial class DownloadedResumes : Page {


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


            // Only CompanyPName is set, so the query is limited to this company and this page adds
            // no other filter.
            SearchKey key = new SearchKey();
            key.CompanyPName = BLL.Company.Account.GetCurrentUserUsername();

            List<DownloadListItem> list = BLL.Company.Download.List(key, page.Value, rows, out realRowCount, out maxPage);

            // When the requested page is empty but any row matches, the list is fetched
            // again with a page number recomputed from realRowCount.
            if (list.Count == 0 && realRowCount > 0) {
                page = realRowCount / rows;
                if (page * rows < realRowCount) { page = page + 1; }
                list = BLL.Company.Download.List(key, page.Value, rows, out realRowCount, out maxPage);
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
                    // Unlike the PersonYPmanage pages, this handler reads no record first; the id
                    // and the username go straight to Download.Delete.
                    BLL.Company.Download.Delete(Convert.ToInt32(e.CommandArgument), currusername);

                    BindCtrls();
                } catch (Exception exc) {
                    // The exception text is added to the alert, so the user sees why the delete
                    // failed.
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "删除失败！" + exc.Message);
                }
            }
        }
    }
}
