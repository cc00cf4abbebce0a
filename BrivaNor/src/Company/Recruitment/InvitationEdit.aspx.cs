/*
 * Lets the company edit an invitation and send it again. FillData shows the person, time and
 * status of the record named by the id query value. It also loads the record's message into the
 * text box, turning each br tag into a newline. btn_save_Click checks ownership again, turns the
 * newlines back into br tags, saves the text, resets the status to sendinvitation and refreshes
 * the labels. A record that is missing, owned by another company, or fails to load sends the user
 * to the site root.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;



namespace BrivaNor.Company.Recruitment {
    /// <summary>
    /// 修改面试邀请内容
    /// </summary>
    public partial class InvitationEdit : Page {

        protected void Page_Load(object sender, EventArgs e) {
            BLL.Company.Account.CheckLogin();
            BLL.Company.Account.CheckIfNeedFinishDetails();

            Nav2.CurrentNavItem = UserControls.NavItem.Recruitment;

            if (!Page.IsPostBack) {
                FillData();
            }
        }

        #region private functions

        private void FillData() {
            try {

                string currusername = BLL.Company.Account.GetCurrentUserUsername();

                Model.PersonYPmanage.Models.ListItem m = BLL.PersonYPmanage.PersonYPmanage.Get(Convert.ToInt32(Request.QueryString["id"]));

                if (m != null && m.CompanyPName == currusername) {
                    l_Person.Text = m.PersonName;
                    l_AddTime.Text = m.AddTime.ToString();
                    l_status.Text = BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(m.Status);
                    // Example round trip: a stored "Hello" + br tag + "Bring ID" shows here as two
                    // lines, and btn_save_Click saves it back as the same string.
                    t_Msg.Text = m.CompanyMsg.Replace("<br>", "\r\n");
                } else {
                    Response.Redirect("~/");
                }
            } catch (Exception exc){
                Response.Redirect("~/");
            }
        }

        #endregion

        protected void btn_save_Click(object sender, EventArgs e) {
            try {
                int dataid = Convert.ToInt32(Request.QueryString["id"]);
                string currusername = BLL.Company.Account.GetCurrentUserUsername();

                Model.PersonYPmanage.Models.ListItem m = BLL.PersonYPmanage.PersonYPmanage.Get(dataid);

                if (m != null && m.CompanyPName == currusername) {
                    string msg = t_Msg.Text.Trim().Replace("\r\n", "<br>");
                    BLL.PersonYPmanage.PersonYPmanage.UpdateCompanyMsg(dataid, msg);
                    // Setting the status to sendinvitation after the text is saved marks the
                    // edited invitation as sent again, whatever its earlier status was.
                    BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(dataid, Model.PersonYPmanage.Enums.PersonYPmanageStatus.sendinvitation);

                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "面试邀请已经重新发送！");
                    FillData();

                } else {
                    Response.Redirect("~/");
                }
            } catch (Exception exc) {
                Response.Redirect("~/");
            }
        }
    }
}
