/*
 * Lets the company reject an application and give a written reason. FillData loads the record
 * named by the id query value and shows its person, time, post and status. It redirects to the
 * site root when the record is missing or owned by another company. btn_save_Click repeats that
 * ownership check and stores a notice made of the company name and the trimmed reason. It then
 * sets the status to CompanyRejectInvitation and calls FillData, so the labels show the new
 * status.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;



namespace BrivaNor.Company.Recruitment {
    /// <summary>
    /// 企业拒绝求职者的面试申请
    /// </summary>
    public partial class ApplyJobReject : Page {

        protected void Page_Load(object sender, EventArgs e) {
            BLL.Company.Account.CheckLogin();
            BLL.Company.Account.CheckIfNeedFinishDetails();

            Nav2.CurrentNavItem = UserControls.NavItem.Profile;

            if (!Page.IsPostBack) {
                FillData();
            }
        }


        #region private functions

        private void FillData() {
            try {
                string currusername = BLL.Company.Account.GetCurrentUserUsername();

                // Convert.ToInt32 turns a missing id into 0 and throws on non-numeric text. The
                // exception is caught below and leads to the redirect.
                Model.PersonYPmanage.Models.ListItem m = BLL.PersonYPmanage.PersonYPmanage.Get(Convert.ToInt32(Request.QueryString["id"]));

                if (m != null && m.CompanyPName == currusername) {
                    l_Person.Text = m.PersonName;
                    l_AddTime.Text = m.AddTime.ToString();
                    l_Post.Text = m.PostName;
                    l_status.Text = BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(m.Status);
                } else {
                    Response.Redirect("~/");
                }
            } catch (Exception exc) {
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

                    // The stored notice separates the company's sentence from the reason with a br
                    // tag. InvitationEdit uses the same line-break form when it shows a message.
                    string msg = m.CompanyName + "拒绝了您的面试申请，<br>拒绝原因：" + Server.HtmlEncode(t_RejectMessage.Text.Trim());
                    BLL.PersonYPmanage.PersonYPmanage.UpdateCompanyMsg(dataid, msg);
                    BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(dataid, Model.PersonYPmanage.Enums.PersonYPmanageStatus.CompanyRejectInvitation);

                    // The confirmation is shown only after both the message and the status have
                    // been written.
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "已经拒绝面试，同时已经通知求职者！");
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
