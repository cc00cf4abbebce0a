/*
 * Shows one guest book message to the logged-in employer and saves the employer's reply to it. The
 * message id is read from the "id" request value on every request. Both loading and saving fetch
 * the message with that id and the current username. A null result or any exception sends the user
 * to the site root, so only messages that Get returns for this employer are shown or answered.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Dictionary.Enums;

using BrivaNor.BLL.Dictionary;
using BrivaNor.Model.GuestBook;

namespace BrivaNor.Company.GuestBook
{
    using Account = BrivaNor.BLL.Company.Account;
    public class Reply : System.Web.UI.Page
    {
        protected BrivaNor.Company.UserControls.Nav Nav2;
        protected BrivaNor.Company.Recruitment.Menu Menu1;
        protected System.Web.UI.WebControls.Label l_Person;
        protected System.Web.UI.WebControls.Label l_AddTime;
        protected System.Web.UI.WebControls.Label l_neirong;
        protected System.Web.UI.WebControls.TextBox t_reply;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.ImageButton btn_save;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs on every request, postbacks included, before anything is loaded
            // or saved.
            Account.CheckLogin();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Recruitment;
            // Loading only on the first request keeps the reply the user typed on postback instead
            // of overwriting it with the stored one.
            if (!Page.IsPostBack)
            {
                FillData();
            }
        }
        #region 功能函数

        private void FillData()
        {
            try
            {
                BrivaNor.Model.GuestBook.Model.ListItem ItemList = BLL.GuestBook.GuestBook.Get(Convert.ToInt32(Request["id"]), Account.GetCurrentUserUsername());
                if (ItemList != null)
                {
                    l_neirong.Text = ItemList.NeiRong;
                    l_Person.Text = ItemList.PersonTrueName;
                    l_AddTime.Text = ItemList.AddTime.ToString();
                    // The existing reply is pre-filled, so saving again replaces it.
                    t_reply.Text = ItemList.HuiFu;
                }
                else
                {
                    Response.Redirect("~/");
                }
            }
            catch (Exception)
            {
               // A non-numeric id throws on conversion and ends here; a missing id converts to 0
               // and is passed to Get.
               Response.Redirect("~/");
            }

        }
        #endregion
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            try
            {
                // A reply made only of whitespace is rejected.
                if (t_reply.Text.Trim() == "")
                {
                    Js.RichJsWindows(this, "请填写回复内容！");
                    return;
                }
                int id = Convert.ToInt32(Request["id"]);
                // The message is fetched again with the current username, because the id is read
                // afresh from the request on postback.
                if (BLL.GuestBook.GuestBook.Get(id, Account.GetCurrentUserUsername()) == null)
                {
                    Response.Redirect("~/");
                    return;
                }
                // UpdateReply takes only the id, so the Get check above is what ties this write to
                // the current employer.
                BLL.GuestBook.GuestBook.UpdateReply(id, t_reply.Text.Trim());
                Js.RichJsWindows(this, "已经回复！");
                return;
            }
            catch (Exception)
            {
                Response.Redirect("~/");
                return;
            }
        }
    }
}
