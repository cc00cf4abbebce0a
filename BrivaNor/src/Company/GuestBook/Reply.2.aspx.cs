/*
 * Shows one guest-book message of the logged-in company and saves the company's reply to it. Both
 * the first load and the save look the message up by the id request value together with the
 * current username. Any miss or exception sends the browser to the site root.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.GuestBook;
using BrivaNor.Model;

namespace BrivaNor.Company.GuestBook
{
    public partial class Reply : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Recruitment;
            if (!this.Page.IsPostBack)
            {
                FillData();
            }
        }

        private void FillData()
        {
            try
            {
                // A missing id converts to 0 and a non-numeric one throws, which the catch turns
                // into a redirect.
                BrivaNor.Model.GuestBook.Model.ListItem item = BrivaNor.BLL.GuestBook.GuestBook.Get(Convert.ToInt32(Request["id"]), BrivaNor.BLL.Company.Account.GetCurrentUserUsername());
                if (item != null)
                {
                    l_neirong.Text = item.NeiRong;
                    l_Person.Text = item.PersonTrueName;
                    l_AddTime.Text = item.AddTime.ToString();
                    t_reply.Text = item.HuiFu;
                }
                else
                {
                    Response.Redirect("~/");
                }
            }
            catch (System.Exception)
            {
                Response.Redirect("~/");
            }
        }

        protected void btn_save_Click1(object sender, System.Web.UI.ImageClickEventArgs e)
        {

            try
            {
                // Whitespace-only replies are refused before any lookup.
                if (t_reply.Text.Trim() == "")
                {
                    Js.RichJsWindows(this, "请填写回复内容！");
                    return;
                }
                // The message is fetched again for the current user before saving, because
                // UpdateReply below is keyed by id alone.
                BrivaNor.Model.GuestBook.Model.ListItem item = BrivaNor.BLL.GuestBook.GuestBook.Get(Convert.ToInt32(Request["id"]), BrivaNor.BLL.Company.Account.GetCurrentUserUsername());
                if (item == null)
                {
                    Response.Redirect("~/");
                    return;
                }
                // The trimmed text is stored, so surrounding spaces are dropped.
                BrivaNor.BLL.GuestBook.GuestBook.UpdateReply(Convert.ToInt32(Request["id"]), t_reply.Text.Trim());
                Js.RichJsWindows(this, "已经回复！");
            }
            catch (System.Exception)
            {
                Response.Redirect("~/");
            }
        }
    }
}
