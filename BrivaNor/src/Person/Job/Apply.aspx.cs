/*
 * Shows the job applications the logged-in person has sent, ten per page, and lets the person
 * delete one. BindCtrls builds a search key from the current username and the Person sender type,
 * and reads the page from the query string. It falls back to the last page when the requested one
 * is past the end, then switches between the data and no-data panels. The row command handler
 * deletes a record only when it exists and its owner name matches the current user, ignoring case.
 * It then rebinds the list, and any exception shows a failure popup.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.PersonYPmanage;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.Model.PersonYPmanage.Models;

namespace BrivaNor.Person.Job
{
    public class Apply : System.Web.UI.Page
    {
        protected Panel Panel_data;
        protected GridView ItemList;
        protected BLL.Ctrls.Pager Pager1;
        protected Panel Panel_nodata;
        #region page event
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Person.Account.CheckLogin();

            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        private void BindCtrls()
        {
            #region ItemList
            {
                int count, MaxPage;
                const int psize = 10;
                int page = UrlParam.GetCanNullParam_Int("page", Request, Server) ?? 1;
                if (page < 1) page = 1;

                SearchKey sk = new SearchKey();
                
                sk.PersonPName = BLL.Person.Account.GetCurrentUserUsername();
                // Person selects records the person sent. The Favorite and Invitation pages use
                // the same List4Show with Personfavorite and Company.
                sk.WhoSend = WhoSendType.Person;//获取申请职位列表

                //获取数据
                List<Model.PersonYPmanage.Models.ListItem> list = PersonYPmanage.List4Show(sk, page, psize, out count, out MaxPage);
                // Same last-page recovery: count 31 gives 31 / 10 = 3, and 30 < 31, so page 4 is
                // fetched.
                if (list.Count == 0 && count > 0)
                {
                    page = count / psize;
                    page = page * psize < count ? page + 1 : page;
                    list = PersonYPmanage.List4Show(sk, page, psize, out count, out MaxPage);
                }
                // The no-data panel is shown only when the person has no applications at all.
                if (list.Count == 0)
                {
                    Panel_data.Visible = false;
                    Panel_nodata.Visible = true;
                    return;
                }
                ItemList.DataSource = list;
                ItemList.DataBind();


                //绑定分页控件
                if (MaxPage > 0)
                {
                    Pager1.NumTotal = count;
                    Pager1.CurrentPage = page < 1 ? 1 : page;
                    Pager1.MaxPage = MaxPage;
                }
                else
                {
                    Pager1.Visible = false;
                }

                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
            #endregion
        }
        #endregion

        #region user event
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string username = BLL.Person.Account.GetCurrentUserUsername();
                    // A CommandArgument that does not parse as an int throws into the catch and
                    // shows the delete-failed popup.
                    int id =Convert.ToInt32(e.CommandArgument);
                    Model.PersonYPmanage.Models.ListItem m = PersonYPmanage.Get(id);
                    // A missing record, or one whose PersonPName differs from the current user, is
                    // left in place without a message, and the list is still rebound.
                    if (m != null && string.Equals(m.PersonPName, username, StringComparison.OrdinalIgnoreCase))//只删本人的记录
                        PersonYPmanage.Delete(id);
                    // Rebinding reads "page" from the query string again, so the user stays on the
                    // same page. If the deletion emptied that page, the last page is shown.
                    BindCtrls();
                }
                catch (Exception)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "删除失败！");
                }
            }
        }
        #endregion
    }
}
