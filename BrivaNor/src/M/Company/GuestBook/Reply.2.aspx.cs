/*
 * Lets a logged-in company view and answer one guest-book message, chosen by the id query value.
 * FillData loads the message through Get with the current username and fills in the text, author,
 * time and any existing reply. The reply button checks that the text is not blank, loads the same
 * message again and saves the reply. A null result or any exception in either path sends the user
 * to the mobile company home.
 */
using System;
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
    /// Reply继承Page基类
    /// </summary>
    [Serializable]
    public partial class Reply : Class1
    {
        #region 事件

        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin4Mobile();

            if (!Page.IsPostBack)
            {
                FillData();
            }
        }

        protected void btn_open_Click(object sender, EventArgs e)
        {
            try
            {
                // Blank or whitespace-only replies are refused before any lookup is made.
                if (t_reply.Text.Trim() == "")
                {
                    Js.RichJsWindows(this, "请填写回复内容！");
                }
                else
                {
                    int id = Convert.ToInt32(Request["id"]);
                    // The lookup is repeated at save time with the current username, so
                    // UpdateReply is reached only when Get returns the message for that user.
                    BrivaNor.Model.GuestBook.Model.ListItem t = BrivaNor.BLL.GuestBook.GuestBook.Get(id, BrivaNor.BLL.Company.Account.GetCurrentUserUsername());
                    if (t == null)
                    {
                        Response.Redirect("~/m/company/");
                        return;
                    }
                    BrivaNor.BLL.GuestBook.GuestBook.UpdateReply(id, t_reply.Text.Trim());
                    Js.JsWindows4Mobile(this, "已经回复！");
                }
            }
            catch (Exception ex)
            {
                Response.Redirect("~/m/company/");
            }
        }
        #endregion

        private void FillData()
        {
            try
            {
                BrivaNor.Model.GuestBook.Model.ListItem t = BrivaNor.BLL.GuestBook.GuestBook.Get(Convert.ToInt32(Request["id"]), BrivaNor.BLL.Company.Account.GetCurrentUserUsername());
                if (t == null)
                {
                    Response.Redirect("~/m/company/");
                }
                else
                {
                    l_neirong.Text = t.NeiRong;
                    l_Person.Text = t.PersonTrueName;
                    l_AddTime.Text = t.AddTime.ToString();
                    // An earlier reply is loaded into the box, so it can be seen and edited.
                    t_reply.Text = t.HuiFu;
                }
            }
            catch (Exception ex)
            {
                Response.Redirect("~/m/company/");
            }
        }
    }
}
