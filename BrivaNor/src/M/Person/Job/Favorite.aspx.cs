/*
 * Lists the jobs the current user has saved as favourites, ten per page, with a delete command on
 * each row. The mobile login check runs on each request, while binding happens only on the first
 * load and after a delete. BindCtrls narrows the search by username and WhoSendType.Personfavorite
 * and clamps the URL page to at least 1. When a page beyond the end comes back empty, it
 * re-queries the last page before choosing between the data panel and the no-data panel.
 */
using System;
using System.Collections.Generic;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BrivaNor.BLL.PersonYPmanage;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.Model.PersonYPmanage.Models;

namespace BrivaNor.M.Person.Job
{
    /// <summary>
    /// 收藏的职位
    /// </summary>
    public partial class Favorite : BrivaNor.Class1
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            BLL.Person.Account.CheckLogin4Mobile();
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        /// <summary>
        /// 绑定控件
        /// </summary>
        private void BindCtrls()
        {
            int numTotal = 0;
            int maxPage = 0;
            int? page = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", this.Request, this.Server);
            int pageSize = 10;
            if (!page.HasValue || page.Value < 1)
            {
                page = 1;
            }

            SearchKey searchKey = new SearchKey();
            searchKey.PersonPName = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            searchKey.WhoSend = WhoSendType.Personfavorite;

            List<BrivaNor.Model.PersonYPmanage.Models.ListItem> itemList = PersonYPmanage.List4Show(searchKey, page.Value, pageSize, out numTotal, out maxPage);
            if (itemList.Count == 0 && numTotal > 0)
            {
                // Last page = numTotal / pageSize rounded up: with 30 records, 30/10 = 3, and 3*10
                // is not below 30, so page stays 3.
                page = numTotal / pageSize;
                if (page * pageSize < numTotal)
                    page++;
                itemList = PersonYPmanage.List4Show(searchKey, page.Value, pageSize, out numTotal, out maxPage);
            }
            if (itemList.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                ItemList.DataSource = itemList;
                ItemList.DataBind();

                // When List4Show reports no page count above zero the pager is hidden; otherwise
                // it gets the total, the current page and the page count.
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
        /// 删除记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string username = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                    BrivaNor.Model.PersonYPmanage.Models.ListItem m = PersonYPmanage.Get(Convert.ToInt32(e.CommandArgument));
                    // Only a record whose PersonPName equals the current username, compared
                    // case-insensitively, is deleted. If a delete empties the last page, BindCtrls
                    // moves to the new last page: 21 records viewed on page 3 drop to 20, and page
                    // 2 is shown.
                    if (m != null && string.Equals(m.PersonPName, username, StringComparison.OrdinalIgnoreCase))//只删本人的记录
                        PersonYPmanage.Delete(Convert.ToInt32(e.CommandArgument));
                    BindCtrls();

                }
                catch (Exception)
                {
                    Js.JsWindows4Mobile(this, "删除失败！");
                }
            }
        }
    }
}
