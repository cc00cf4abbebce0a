/*
 * Accepts a resume as an uploaded file together with basic contact details. Submit passes the
 * trimmed name, current post, phone, mobile, email and the FileUpload control to WordResumes.Add,
 * which reports success and fills message on failure. On success a confirmation is shown and the
 * text boxes are cleared. On failure an alert shows that message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Hunter
{
    public partial class UploadResume : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.Hunter;
            SubNav.CurrentNavItem = BrivaNor.Hunter.UC.NavItem.PersonRequest;
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        /// <summary>
        /// There is nothing to bind here; the form has only text boxes and a file input.
        /// </summary>
        private void BindCtrls()
        {

        }
        protected void btn_submit_Click(object sender, ImageClickEventArgs e)
        {
            // Hidden first, so an earlier success message is not shown after a failed attempt.
            Panel_message.Visible = false;
            string Name = this.TextBox_Name.Text.Trim();
            string NowPost = this.TextBox_NowPost.Text.Trim();
            string Tel = this.TextBox_Tel.Text.Trim();
            string Mobile = this.TextBox_Mobile.Text.Trim();
            string Email = this.TextBox_Email.Text.Trim();
            string message = "";
            bool IsSuccess = BrivaNor.BLL.Hunter.WordResumes.Add(Name, NowPost, Tel, Mobile, Email, this.FileUpload1, ref message);
            if (IsSuccess)
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "简历已经提交！请等待我们的回复！");
                Panel_message.Visible = true;
                Label_message.Text = "简历已经提交！请等待我们的回复！";
                this.TextBox_Email.Text = "";
                this.TextBox_Mobile.Text = "";
                this.TextBox_Name.Text = "";
                this.TextBox_Tel.Text = "";
                this.TextBox_NowPost.Text = "";
            }
            else
            {
                // The failure text comes from message, as set by WordResumes.Add.
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this,message);
            }
        }
    }
}
