/*
 * Accepts a short contact form plus an uploaded CV file. On submit, five text fields are trimmed
 * and passed, together with the FileUpload control itself, to BLL.Hunter.WordResumes.Add. That
 * method reports success as its return value and gives an error text through ref msg. On success a
 * confirmation is shown and the text boxes are cleared; on failure msg is shown as an alert.
 * Unlike PersonRequest, no cookie check or CheckInput step runs before the save.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.UC.Ctrls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Hunter.UC;

namespace BrivaNor.Hunter
{
    public partial class UploadResume : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.Hunter;
            // Highlights the same PersonRequest sub-item as the detailed form page.
            SubNav.CurrentNavItem = UC.NavItem.PersonRequest;
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        /// <summary>
        /// 绑定控件数据
        /// </summary>
        private void BindCtrls()
        {
        }

        protected void btn_submit_Click(object sender, ImageClickEventArgs e)
        {
            Panel_message.Visible = false;
            {
                string Name = TextBox_Name.Text.Trim();
                string NowPost = TextBox_NowPost.Text.Trim();
                string Tel = TextBox_Tel.Text.Trim();
                string Mobile = TextBox_Mobile.Text.Trim();
                string Email = TextBox_Email.Text.Trim();

                string msg = "";
                // The control is passed whole, so Add reads the posted file itself. msg starts
                // empty and is shown unchanged whenever Add returns false.
                if(BLL.Hunter.WordResumes.Add(Name, NowPost, Tel, Mobile, Email, FileUpload1, ref msg))
                {
                    Js.RichJsWindows(this, "简历已经提交！请等待我们的回复！");
                    Panel_message.Visible = true;
                    Label_message.Text = "简历已经提交！请等待我们的回复！";

                    // Only the text boxes are reset; the file input is left alone.
                    TextBox_Email.Text = "";
                    TextBox_Mobile.Text = "";
                    TextBox_Name.Text = "";
                    TextBox_Tel.Text = "";
                    TextBox_NowPost.Text = "";
                }
                else
                {
                    Js.RichJsWindows(this, msg);
                }
            }
        }
    }
}
