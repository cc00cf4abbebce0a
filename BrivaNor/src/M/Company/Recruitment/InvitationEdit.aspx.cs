/*
 * Lets a company edit and resend the interview invitation text for the application named by the id
 * query value. FillData shows the stored message with br tags turned into line breaks for editing.
 * The button turns the line breaks back into br tags, stores the text, sets the status to
 * CompanyInvitation and reloads. Each step applies only to applications whose company user name is
 * the signed-in user.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.M.Company.Recruitment
{
    public partial class InvitationEdit : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin4Mobile();
            BLL.Company.Account.CheckIfNeedFinishDetails4Mobile();

            if (!this.Page.IsPostBack)
            {
                FillData();
            }
        }

        private void FillData()
        {
            try
            {
                string username = BLL.Company.Account.GetCurrentUserUsername();

                // Any exception here, including a non-numeric id or a null stored message, sends
                // the user to the invitation list.
                Model.PersonYPmanage.Models.ListItem modelListItem = BLL.PersonYPmanage.PersonYPmanage.Get(Convert.ToInt32(Request.QueryString["id"]));
                if (modelListItem != null && modelListItem.CompanyPName == username)
                {
                    l_Person.Text = modelListItem.PersonName;
                    l_AddTime.Text = modelListItem.AddTime.ToString();
                    l_status.Text = BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(modelListItem.Status);
                    // A stored "A<br>B" appears in the text box as two lines, A and B.
                    t_Msg.Text = modelListItem.CompanyMsg.Replace("<br>", "\r\n");
                }
                else
                {
                    Response.Redirect("~/company/recruitment/invitation.aspx");
                }
            }
            catch (Exception)
            {
                Response.Redirect("~/company/recruitment/invitation.aspx");
            }
        }

        protected void btn_open_Click(object sender, EventArgs e)
        {
            try
            {
                int personypid = Convert.ToInt32(Request.QueryString["id"]);
                string username = BLL.Company.Account.GetCurrentUserUsername();

                Model.PersonYPmanage.Models.ListItem modelListItem = BLL.PersonYPmanage.PersonYPmanage.Get(personypid);
                if (modelListItem != null && modelListItem.CompanyPName == username)
                {
                    // Reverses the display conversion: after trimming, two typed lines A and B are
                    // stored as "A<br>B".
                    string msg = t_Msg.Text.Trim().Replace("\r\n","<br>");
                    BLL.PersonYPmanage.PersonYPmanage.UpdateCompanyMsg(personypid, msg);
                    BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(personypid, Model.PersonYPmanage.Enums.PersonYPmanageStatus.CompanyInvitation);
                    Js.JsWindows4Mobile(this, "面试邀请已经重新发送！");

                    FillData();
                }
                else
                {
                    Response.Redirect("~/company/recruitment/invitation.aspx");
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Rethrows the redirect's ThreadAbortException so the redirect is not reported as
                // a send failure.
                throw;
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "面试邀请发送失败，请检查后重试！");
            }

        }
    }
}
