/*
 * Mobile page where a logged-in company sees the messages left in its guest book and switches the
 * guest book on or off. On first load ShowStatus sets the status text and which of the open and
 * close buttons is visible, and BindCtrls lists one page of messages for the current account. Each
 * toggle button saves the new state through OpenGuestBook, then calls ShowStatus again so the
 * label and buttons match the stored state.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.M.Company.GuestBook
{
    public partial class Default : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin4Mobile();

            if (!Page.IsPostBack)
            {
                string username = BLL.Company.Account.GetCurrentUserUsername();
                ShowStatus(username);
                BindCtrls(username);
            }
        }

        /// <summary>
        /// 显示状态
        /// </summary>
        /// <param name="CompanyPName">公司代表名称</param>
        private void ShowStatus(string CompanyPName)
        {
            // Exactly one of btn_close and btn_open is visible, so the page only offers the
            // opposite of the current state.
            bool show = BLL.Company.Company.IsOpenGuestBook(CompanyPName);

            l_Status.Text = show ? "留言簿已经启用" : "留言簿已经关闭";
            btn_close.Visible = show;
            btn_open.Visible = !show;            
        }

        /// <summary>
        /// 绑定控件
        /// </summary>
        private void BindCtrls(string CompanyPName)
        {
            int allCount = 0;
            int allPage = 0;
            int? page = UrlParam.GetCanNullParam_Int("page", this.Request, this.Server);
            int size = 10;
            // A missing, non-numeric or below-1 page parameter falls back to the first page.
            if (page == null || page.Value < 1)
                page = 1;

            Model.GuestBook.Model.SearchKey key = new Model.GuestBook.Model.SearchKey();
            key = BLL.GuestBook.GuestBook.AutoFillSearchKey();
            // The search is limited to messages left for the current company.
            key.CompanyPName = CompanyPName;

            List<Model.GuestBook.Model.ListItem> ls = BLL.GuestBook.GuestBook.List4Show(key, page.Value, size, out allCount, out allPage);
            // A page past the end returns no rows while allCount is still positive, so the last
            // page is computed by rounding up and fetched again; with allCount 25 and size 10,
            // 25/10 gives 2, 2*10 is below 25, so page 3 is shown.
            if (ls.Count == 0 && allCount > 0)
            {
                page = allCount / size;
                if (page * size < allCount)
                    page++;
                ls = BLL.GuestBook.GuestBook.List4Show(key, page.Value, size, out allCount, out allPage);
            }
            // Reached only when the company has no messages at all, which shows the empty panel
            // instead of the list.
            if (ls.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
                return;
            }

            rp_Data.DataSource = ls;
            rp_Data.DataBind();

            // The pager is set up only when the list call reports at least one page; the current
            // page is kept at 1 or more.
            if (allPage > 0)
            {
                Pager1.NumTotal = allCount;
                Pager1.CurrentPage = page.Value < 1 ? 1 : page.Value;
                Pager1.MaxPage = allPage;
            }
            else
                Pager1.Visible = false;

            Panel_data.Visible = true;
            Panel_nodata.Visible = false;
        }

        /// <summary>
        /// 开放留言簿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_open_Click(object sender, EventArgs e)
        {
            string CompanyPName = BLL.Company.Account.GetCurrentUserUsername();

            // The new state is saved before ShowStatus reads it back, so the buttons reflect what
            // was stored.
            BLL.Company.Company.OpenGuestBook(CompanyPName, true);
            ShowStatus(CompanyPName);

            Js.JsWindows4Mobile(this, "留言簿已经启用！");
        }

        /// <summary>
        /// 暂停留言簿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_close_Click(object sender, EventArgs e)
        {
            string CompanyPName = BLL.Company.Account.GetCurrentUserUsername();

            BLL.Company.Company.OpenGuestBook(CompanyPName, false);
            ShowStatus(CompanyPName);

            Js.JsWindows4Mobile(this, "留言簿已经关闭！");
        }
    }
}
