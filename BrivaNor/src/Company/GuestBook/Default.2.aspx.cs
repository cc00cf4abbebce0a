/*
 * Lets a logged-in company read the messages in its guest book and switch the guest book on or
 * off. Page_Load checks the login, then on first load reads the current username and passes it to
 * ShowStatus and BindCtrls. The open and close buttons write the new state and call ShowStatus
 * again so the label and buttons follow it. BindCtrls pages the company's messages ten at a time,
 * using the page number from the URL.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.GuestBook;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.GuestBook.Model;
using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.Company.GuestBook
{
	public partial class Default : System.Web.UI.Page
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Called before anything else on every request, postbacks included.
            BrivaNor.BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Recruitment;
            if (!this.Page.IsPostBack)
            {
                string CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                ShowStatus(CompanyPName);
                BindCtrls(CompanyPName);
            }
		}

        private void ShowStatus(string CompanyPName)
        {
            // Only the button that would change the current state stays visible, so open and close
            // are never shown together.
            bool IsOpen = BrivaNor.BLL.Company.Company.IsOpenGuestBook(CompanyPName);
            l_Status.Text = IsOpen ? "留言簿已经启用" : "留言簿已经关闭";
            btn_close.Visible = IsOpen;
            btn_open.Visible = !IsOpen;
        }

        private void BindCtrls(string CompanyPName)
        {
            int total = 0;
            int maxPage = 0;
            int? currentPage = UrlParam.GetCanNullParam_Int("page", Request, Server);
            const int pagesize = 10;
            // A missing or below-one page value falls back to page 1.
            if (currentPage == null || currentPage.Value < 1)
            {
                currentPage = 1;
            }

            SearchKey SearchKey = new SearchKey();
            SearchKey = BrivaNor.BLL.GuestBook.GuestBook.AutoFillSearchKey();
            SearchKey.CompanyPName = CompanyPName;
            List<BrivaNor.Model.GuestBook.Model.ListItem> datas = BrivaNor.BLL.GuestBook.GuestBook.List4Show(SearchKey, currentPage.Value, pagesize, ref total, ref maxPage);
            // A page past the end returns no rows while total is still positive. The last page is
            // then computed as the ceiling of total over pagesize and fetched again. For example,
            // total 25 gives 25/10 = 2, and 2*10 < 25, so page 3 is used.
            if (datas.Count == 0 && total > 0)
            {
                currentPage = (total / pagesize);
                if (currentPage * pagesize < total)
                {
                    currentPage = currentPage + 1;
                }
                datas = BrivaNor.BLL.GuestBook.GuestBook.List4Show(SearchKey, currentPage.Value, pagesize, ref total, ref maxPage);
            }
            if (datas.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                this.rp_Data.DataSource = datas;
                this.rp_Data.DataBind();
                // The pager is set up only when the search reports at least one page; otherwise it
                // is hidden.
                if (maxPage > 0)
                {
                    Pager1.NumTotal = total;
                    Pager1.CurrentPage = currentPage.Value < 1 ? 1 : currentPage.Value;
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

        protected void btn_open_Click(object sender, EventArgs e)
        {
            string CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            BrivaNor.BLL.Company.Company.OpenGuestBook(CompanyPName, true);
            ShowStatus(CompanyPName);
            Js.RichJsWindows(this, "留言簿已经启用！");

        }
        protected void btn_close_Click(object sender, EventArgs e)
        {
            string CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            BrivaNor.BLL.Company.Company.OpenGuestBook(CompanyPName, false);
            ShowStatus(CompanyPName);
            Js.RichJsWindows(this, "留言簿已经关闭！");
        }
	}
}
