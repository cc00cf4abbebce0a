/*
 * Lists the records of the HR-favorite send type that are tied to the signed-in person, ten per
 * page, and lets the person delete their own rows. Page_Load checks the login on every request and
 * binds only on the first load. BindCtrls takes the page number from the URL and clamps it to 1 or
 * more. If the requested page comes back empty while records exist, it recomputes the last page
 * and queries again. The delete handler checks ownership, then rebinds with the same URL page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.PersonYPmanage.Models;
using BrivaNor.Model.PersonYPmanage.Enums;
using System.Collections.Generic;

namespace BrivaNor.Person.Job
{
    public partial class Favorite : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Called ahead of the postback test, so row-command postbacks are checked as well.
            Account.CheckLogin();
            if (!this.Page.IsPostBack)
            {
                this.BindCtrls();
            }
        }
        private void BindCtrls()
        {
            int recordCount = 0;
            int pagesCount = 0;
            int? currentPage = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pagesize = 10;                          //分页参数,页面每页大小。
            if (currentPage == null || currentPage.Value < 1) { currentPage = 1; }
            SearchKey search = new SearchKey();
            search.PersonPName = Account.GetCurrentUserUsername();
            // This send type is the only line that separates this listing's query from the other
            // job listing pages.
            search.WhoSend = WhoSendType.HrFavoriteMe;
            List<BrivaNor.Model.PersonYPmanage.Models.ListItem> list = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.List4Show(search, currentPage.Value, pagesize, ref recordCount, ref pagesCount);

            #region //页数越界检查

            if (list.Count == 0 && recordCount > 0)          //列表为空，页数不正常
            {
                // Gives the last page. With 30 records, 30 / 10 is 3, and 3 * 10 is not below 30,
                // so it stays at 3. With 31 records it becomes 4.
                currentPage = recordCount / pagesize;           //页面自动 跳到 最大页数。
                if (currentPage * pagesize < recordCount)
                {
                    currentPage = currentPage + 1;
                }
                // The second query also refreshes recordCount and pagesCount for the pager
                // settings below.
                list = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.List4Show(search, currentPage.Value, pagesize, ref recordCount, ref pagesCount);
            }

            #endregion

            #region //展示数据操作
            if (list.Count == 0)
            {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
            }
            else
            {
                this.ItemList.DataSource = list;
                this.ItemList.DataBind();
                // A zero page count hides the pager while the rows stay visible.
                if (pagesCount > 0)
                {
                    this.Pager1.NumTotal = recordCount;
                    this.Pager1.CurrentPage = currentPage.Value < 1 ? 1 : currentPage.Value;
                    this.Pager1.MaxPage = pagesCount;
                }
                else
                {
                    this.Pager1.Visible = false;
                }
                this.Panel_data.Visible = true;
                this.Panel_nodata.Visible = false;
            }

            #endregion
        }
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string username = Account.GetCurrentUserUsername();
                    int YPManageId = Convert.ToInt32(e.CommandArgument);
                    BrivaNor.Model.PersonYPmanage.Models.ListItem m = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Get(YPManageId);
                    // The username comparison ignores case; a mismatch or a missing record skips
                    // the delete but still rebinds.
                    if (m != null && string.Equals(m.PersonPName, username, StringComparison.OrdinalIgnoreCase))//只删本人的记录
                        BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Delete(YPManageId);
                    this.BindCtrls();
                }
                catch (Exception)
                {
                    // Any failure, including a non-numeric command argument, ends here and leaves
                    // the grid unchanged.
                    Js.RichJsWindows(this, "删除失败！");
                }
            }
        }
    }
}
