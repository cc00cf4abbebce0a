/*
 * Mobile page where a logged-in company reads one guest book message, picked by the id request
 * value, and writes or edits its reply. FillData loads the message for the current account and
 * redirects to the company home when it is not found or loading fails. The reply button rejects
 * empty text, checks again that the message belongs to the current account, then saves the trimmed
 * reply through UpdateReply.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M.Company.GuestBook
{
    public partial class Reply : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin4Mobile();
            if (!Page.IsPostBack)
                FillData();
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        private void FillData()
        {
            try
            {
                // The message is looked up by id together with the current username; a missing id
                // converts to 0, and a non-numeric one throws and lands in the catch below.
                BrivaNor.Model.GuestBook.Model.ListItem GuestBook = BLL.GuestBook.GuestBook.Get(Convert.ToInt32(Request["id"]), BLL.Company.Account.GetCurrentUserUsername());
                if (GuestBook != null)
                {
                    // The message text and sender name are HTML-encoded before being shown; the
                    // existing reply goes into the text box as it is so it can be edited.
                    this.l_neirong.Text = Server.HtmlEncode(GuestBook.NeiRong);
                    this.l_Person.Text = Server.HtmlEncode(GuestBook.PersonTrueName);
                    this.l_AddTime.Text = GuestBook.AddTime.ToString();
                    this.t_reply.Text = GuestBook.HuiFu;
                }
                else
                    Response.Redirect("~/m/company/");
            }
            catch (Exception ex)
            {
                Response.Redirect("~/m/company/");
            }
        }

        /// <summary>
        /// 回复
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_open_Click(object sender, EventArgs e)
        {
            try
            {
                if (t_reply.Text.Trim() == "")
                {
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请填写回复内容！");
                    return;
                }

                int id = Convert.ToInt32(Request["id"]);
                // Ownership is checked again on postback because the id comes from the request and
                // could differ from the one that was shown.
                if (BLL.GuestBook.GuestBook.Get(id, BLL.Company.Account.GetCurrentUserUsername()) == null)
                {
                    Response.Redirect("~/m/company/");
                    return;
                }

                BLL.GuestBook.GuestBook.UpdateReply(id, t_reply.Text.Trim());
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "已经回复！");
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "回复失败，请稍后重试！");
            }
        }
    }
}
