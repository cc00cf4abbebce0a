/*
 * Lets a logged-in company edit and resend an interview invitation named by the id query
 * parameter. Page_Load checks the login and profile completion, sets the Recruitment navigation
 * item and on the first request calls FillData. FillData shows the applicant, time and status, and
 * puts the stored message into the text box with <br> turned into line breaks. btn_save_Click
 * reloads the record, converts the line breaks back to <br>, saves the message, resets the status
 * to Invitation, alerts the user and refills the form. A missing record, another company's record
 * or a bad id redirects to the site root.
 */
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.Model.PersonYPmanage.Models;

namespace BrivaNor.Company.Recruitment
{
    public class InvitationEdit : System.Web.UI.Page
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Recruitment.Menu Menu1;
        protected global::System.Web.UI.WebControls.Label l_status;
        protected global::System.Web.UI.WebControls.Label l_Person;
        protected global::System.Web.UI.WebControls.Label l_AddTime;
        protected global::System.Web.UI.WebControls.TextBox t_Msg;
        protected global::System.Web.UI.WebControls.Button btn_save;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin();
            BrivaNor.BLL.Company.Account.CheckIfNeedFinishDetails();
            this.Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Recruitment;
            if (!this.Page.IsPostBack)
            {
                this.FillData();
            }
        }

        /// <summary>
        /// 填充数据，页码加载时
        /// </summary>
        private void FillData()
        {
            try
            {
                string username = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                // A missing id converts to 0 and non-numeric text throws; the throw goes to the
                // catch and redirects to the root.
                ListItem listM = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Get(System.Convert.ToInt32(Request.QueryString["id"]));
                // Only the owning company, matched by CompanyPName against the current username,
                // may view the invitation.
                if (listM != null && listM.CompanyPName == username)
                {
                    l_Person.Text = listM.PersonName;
                    l_AddTime.Text = listM.AddTime.ToString();
                    l_status.Text = BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(listM.Status);
                    // Stored <br> tags become \r\n for the multi-line box, e.g. "a<br>b" is shown
                    // as two lines, "a" and "b".
                    t_Msg.Text = listM.CompanyMsg.Replace("<br>", "\r\n");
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

        /// <summary>
        /// 重新发送邀请
        /// </summary>
        protected void btn_save_Click(object sender, System.EventArgs e)
        {
            try
            {
                int id = System.Convert.ToInt32(Request.QueryString["id"]);
                string username = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                // Ownership is checked again on the postback because the id is taken from the URL
                // again rather than from earlier state.
                ListItem listM = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Get(id);
                if (listM != null && listM.CompanyPName == username)
                {
                    // Reverses FillData's conversion, so "a\r\nb" is saved as "a<br>b" and the
                    // next load shows the same two lines.
                    string co = t_Msg.Text.Trim().Replace("\r\n", "<br>");
                    BrivaNor.BLL.PersonYPmanage.PersonYPmanage.UpdateCompanyMsg(id, co);
                    // The message is saved first, then the status is set back to Invitation, so
                    // the resent invitation carries the new text.
                    BrivaNor.BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(id, PersonYPmanageStatus.Invitation);
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "面试邀请已经重新发送！");
                    // Reloads the form so the labels show the new status and the box shows the
                    // saved message.
                    this.FillData();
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
    }
}
