/*
 * Lets a logged-in company review and resend an interview invitation named by the id query value.
 * FillData shows the applicant, time and status, and turns the stored HTML notice back into
 * editable text. btn_open_Click turns the edited text back into HTML, stores it, sets the status
 * to 面试邀请已发出 and redisplays the record. Both act only when the record's CompanyPName equals the
 * current username; a mismatch or a thrown exception redirects to
 * ~/company/recruitment/invitation.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.PersonYPmanage.Enums;


namespace BrivaNor.M.Company.Recruitment
{
    public partial class InvitationEdit : BLL.WebPage.Mobile.MasterPage.Company.LogedIn
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin4Mobile();
            BLL.Company.Account.CheckIfNeedFinishDetails4Mobile();
            if (!Page.IsPostBack)
            {
                FillData();
            }
        }
        private void FillData()
        {
            try
            {
                string username = BLL.Company.Account.GetCurrentUserUsername();
                //验证模型
                var ct = BLL.PersonYPmanage.PersonYPmanage.Get(Convert.ToInt32(Request.QueryString["id"]));
                if (ct != null && ct.CompanyPName == username)
                {
                    //显示
                    l_Person.Text = ct.PersonName;
                    l_AddTime.Text = ct.AddTime.ToString();
                    l_status.Text = BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(ct.Status);
                    // Reverses the save format: <br> becomes a line break before decoding, so a
                    // stored "A &amp; B<br>C" shows as "A & B", a newline, then "C". A null
                    // CompanyMsg throws and ends in the redirect.
                    t_Msg.Text = HttpUtility.HtmlDecode(ct.CompanyMsg.Replace("<br>", "\r\n"));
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
                int id = Convert.ToInt32(Request.QueryString["id"]);
                string username = BLL.Company.Account.GetCurrentUserUsername();
                //验证模型
                var ct = BLL.PersonYPmanage.PersonYPmanage.Get(id);
                if (ct != null && ct.CompanyPName == username)
                {
                    //数据处理
                    string companymsg = HttpUtility.HtmlEncode(t_Msg.Text.Trim()).Replace("\r\n", "<br>");
                    // Encoding happens before line breaks become <br>, so the inserted tags
                    // survive while any tags the user typed are escaped.
                    BLL.PersonYPmanage.PersonYPmanage.UpdateCompanyMsg(id, companymsg);
                    BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(id, PersonYPmanageStatus.面试邀请已发出);
                    //提示
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "面试邀请已经重新发送！");
                    FillData();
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
    }
}
