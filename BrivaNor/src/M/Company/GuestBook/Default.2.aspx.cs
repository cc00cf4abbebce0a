/*
 * Shows a logged-in company's guest-book state and its messages on mobile. ShowStatus reads
 * whether the guest book is open and shows only the button that flips that state. The open and
 * close handlers write the new state, re-run ShowStatus and pop up a notice. BindCtrls pages the
 * company's messages ten at a time, falls back to the last page when the requested one is past the
 * end, and switches between the data and no-data panels.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.GuestBook.Model;
using BrivaNor.BLL.GuestBook;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company;

namespace BrivaNor.M.Company.GuestBook
{
    /// <summary>
    /// Default继承Page基类
    /// </summary>
    [Serializable]
    public partial class Default : Class1
    {
        #region 事件

        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin4Mobile();

            if (!Page.IsPostBack)
            {
                string UserName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                // Status is shown before the list is bound, and only on the first load. The button
                // handlers refresh the status but do not rebind the list.
                ShowStatus(UserName);
                BindCtrls(UserName);
            }
        }

        protected void btn_open_Click(object sender, EventArgs e)
        {
            string UserName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            BLL.Company.Company.OpenGuestBook(UserName,true);
            ShowStatus(UserName);
            Js.JsWindows4Mobile(this, "留言簿已经启用！");
        }
        protected void btn_close_Click(object sender, EventArgs e)
        {
            string UserName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            BLL.Company.Company.OpenGuestBook(UserName,false);
            ShowStatus(UserName);
            Js.JsWindows4Mobile(this, "留言簿已经关闭！");
        }
        #endregion

        private void ShowStatus(string CompanyPName)
        {
            bool OpenGuestBook = BLL.Company.Company.IsOpenGuestBook(CompanyPName);
            l_Status.Text = OpenGuestBook ? "留言簿已经启用" : "留言簿已经关闭";
            // Exactly one of the two buttons is visible, so the user can only request the opposite
            // of the current state.
            btn_close.Visible = OpenGuestBook;
            btn_open.Visible = !OpenGuestBook;
        }

        private void BindCtrls(string CompanyPName)
        {
            int DataCount = 0, PageCount = 0;

            //根据请求获取页码
            int? page = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int PageSize = 10;//读取数目
            // A missing page number, or one below 1, starts at page 1.
            if (!page.HasValue || page.Value < 1)
            {
                page = 1;
            }

            //页面搜索关键字
            SearchKey key = new SearchKey();
            // The key comes from AutoFillSearchKey. The company name is then set to the signed-in
            // user, so only that company's messages are listed.
            key = BrivaNor.BLL.GuestBook.GuestBook.AutoFillSearchKey();
            key.CompanyPName = CompanyPName;

            //读取数据
            List<BrivaNor.Model.GuestBook.Model.ListItem> l = BrivaNor.BLL.GuestBook.GuestBook.List4Show(key, page.Value, PageSize, ref DataCount, ref PageCount);

            //如果当前页面读不到数据，那么重新读取和转页
            if (l.Count == 0 && DataCount > 0)
            {
                // Recomputes the last page by rounding up. With 25 messages and 10 per page, 25 /
                // 10 gives 2, and since 2 * 10 < 25 it becomes 3; page 3 is then read again.
                page = DataCount / PageSize;
                if (page * PageSize < DataCount) { page += 1; }
                l = BrivaNor.BLL.GuestBook.GuestBook.List4Show(key, page.Value, PageSize, ref DataCount, ref PageCount);
            }

            if (l.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                rp_Data.DataSource = l;
                rp_Data.DataBind();
                // When no pages are reported, the pager is hidden instead of being filled.
                if (PageCount > 0)
                {
                    Pager1.NumTotal = DataCount;
                    Pager1.CurrentPage = page.Value < 1 ? 1 : page.Value;
                    Pager1.MaxPage = PageCount;
                }
                else
                {
                    Pager1.Visible = false;
                }
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
        }
    }
}
