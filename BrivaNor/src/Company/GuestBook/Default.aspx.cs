/*
 * Company page that shows whether the account's guest book is open, lets the user switch it, and
 * lists its messages ten per page. Page_Load requires a login and, on first load, renders the
 * status and the list for the current username. The open and close buttons store the new state,
 * re-render only the status, then show an alert.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.GuestBook.Model;

namespace BrivaNor.Company.GuestBook
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = UserControls.NavItem.Recruitment;
            if (!Page.IsPostBack) {
                string CompanyPName = BLL.Company.Account.GetCurrentUserUsername();
                ShowStatus(CompanyPName);
                BindCtrls(CompanyPName);
            }
        }

        /// <summary>
        /// Exactly one of the two buttons is visible, so the visible one always switches to the
        /// opposite state.
        /// </summary>
        private void ShowStatus(string CompanyPName) { 
            bool isOpen= BLL.Company.Company.IsOpenGuestBook(CompanyPName);
            l_Status.Text = isOpen ? "留言簿已经启用" : "留言簿已经关闭";
            btn_close.Visible = isOpen;
            btn_open.Visible = !isOpen;
        }


        private void BindCtrls(string CompanyPName) { 
            int totalRows=0;
            int totalPage=0;
            int? page = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize = 10;
            // A missing page value, or one below 1, becomes page 1.
            if(!page.HasValue||page.Value<1)page=1;

            SearchKey s = new SearchKey();
            s=BLL.GuestBook.GuestBook.AutoFillSearchKey();
            s.CompanyPName=CompanyPName;
            List<BrivaNor.Model.GuestBook.Model.ListItem> list = BLL.GuestBook.GuestBook.List4Show(s, page.Value, pageSize, out totalRows, out totalPage);
            // A page past the end returns no rows while totalRows is still positive, so the last
            // page is computed as the ceiling of totalRows / pageSize and fetched instead: 23 rows
            // asked for page 5 gives 23/10 = 2, 2*10 < 23, so page 3.
            if (list.Count == 0 && totalRows > 0)
            {
                page = totalRows / pageSize;
                if (page * pageSize < totalRows)
                    page = page + 1;
                list = BLL.GuestBook.GuestBook.List4Show(s, page.Value, pageSize, out totalRows, out totalPage);
            }


            // Still empty here only when there are no messages at all, so the empty panel replaces
            // the list.
            if (list.Count == 0)
            {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
                return;
            }

            this.rp_Data.DataSource = list;
            this.rp_Data.DataBind();


            int counts = totalPage;
            if (counts > 0)
            {
                Pager1.NumTotal = totalRows;
                Pager1.CurrentPage = page.Value < 1 ? 1 : page.Value;
                Pager1.MaxPage = counts;
            }
            else {
                // The pager is hidden when the list call reports zero pages even though rows came
                // back.
                Pager1.Visible = false;
            }
            this.Panel_data.Visible = true;
            this.Panel_nodata.Visible = false;
        }

        
        protected void btn_open_Click(object sender, EventArgs e)
        {
            string CompanyPName = BLL.Company.Account.GetCurrentUserUsername();
            BLL.Company.Company.OpenGuestBook(CompanyPName, true);
            ShowStatus(CompanyPName);
            BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "留言簿已经启用！");
        }

        protected void btn_close_Click(object sender, EventArgs e)
        {
            string CompanyPName = BLL.Company.Account.GetCurrentUserUsername();
            BLL.Company.Company.OpenGuestBook(CompanyPName, false);
            ShowStatus(CompanyPName);
            BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "留言簿已经关闭！");
        }
    }
}
