/*
 * Lists, page by page, the person-sent entries for the logged-in company account, with an optional
 * status filter. Page_Load checks the company login and the profile-completion step, then binds
 * the list on the first request. BindCtrls reads the page number from the URL and asks List4Show
 * for that page. If the page is past the end, it queries again for the last page, then shows
 * either the grid with its pager or the no-data panel. A "_Delete" row command deletes one entry
 * and calls BindCtrls again.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.M.Person.Recruitment
{
    public class ApplyJob : Class1
    {
        protected System.Web.UI.WebControls.Panel Panel_data;
        protected System.Web.UI.WebControls.GridView ItemList;
        protected BrivaNor.BLL.Ctrls.MobilePager Pager1;
        protected System.Web.UI.WebControls.Panel Panel_nodata;

        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin4Mobile();
            BLL.Company.Account.CheckIfNeedFinishDetails4Mobile();
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        private void BindCtrls()
        {
            int totalCount = 0;
            int pageCount = 0;
            // A missing, unparsable or below-1 page parameter all fall back to page 1.
            int? page = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize = 10;
            if (page == null || page < 1)
            {
                page = 1;
            }
            Model.PersonYPmanage.Models.SearchKey sk = new Model.PersonYPmanage.Models.SearchKey();
            sk.CompanyPName = BLL.Company.Account.GetCurrentUserUsername();
            sk.WhoSend = Model.PersonYPmanage.Enums.WhoSendType.Person;
            // The optional "s" URL parameter becomes the status filter through a plain enum cast,
            // so any integer is accepted here.
            int? s = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("s", Request, Server);
            if (s != null)
            {
                sk.Status =
                    (BrivaNor.Model.PersonYPmanage.Enums.PersonYPmanageStatus)s;
            }
            List<Model.PersonYPmanage.Models.ListItem> li =
                BrivaNor.BLL.PersonYPmanage.PersonYPmanage.List4Show(sk, page.Value, pageSize, out totalCount, out pageCount);
            // An empty page while totalCount is above zero means the requested page lies past the
            // end. The last page is then found by rounding totalCount / pageSize up. For example,
            // with 23 rows: 23 / 10 = 2, and 2 * 10 = 20 < 23, so page 3 is fetched instead.
            if (li.Count == 0 && totalCount > 0)
            {
                page = totalCount / pageSize;
                if (page * pageSize < totalCount)
                {
                    page = page + 1;
                }
                li =
                BrivaNor.BLL.PersonYPmanage.PersonYPmanage.List4Show(sk, page.Value, pageSize, out totalCount, out pageCount);
            }
            if (li.Count == 0)
            {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
            }
            else
            {
                this.ItemList.DataSource = li;
                this.ItemList.DataBind();
                // When the query reports no page count, the pager is hidden and only the bound
                // rows show.
                if (pageCount > 0)
                {
                    this.Pager1.NumTotal = totalCount;
                    // The pager receives the page that was actually fetched, which can be the
                    // recomputed last page rather than the one in the URL.
                    this.Pager1.CurrentPage = page.Value < 1 ? 1 : page.Value;
                    this.Pager1.MaxPage = pageCount;
                }
                else
                {
                    this.Pager1.Visible = false;
                }
                this.Panel_data.Visible = true;
                this.Panel_nodata.Visible = false;
            }
        }

        /// <summary>
        /// The command argument is converted to an int id and deleted. The list is then rebound
        /// from the same URL page, so removing the only row of the last page falls back to the new
        /// last page. A non-numeric argument or a failing Delete ends in the generic failure alert.
        /// </summary>
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string username = BLL.Person.Account.GetCurrentUserUsername();
                    BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Delete(Convert.ToInt32(e.CommandArgument));
                    BindCtrls();
                }
                catch (Exception ex)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "删除失败！");
                }
            }
        }
    }
}
