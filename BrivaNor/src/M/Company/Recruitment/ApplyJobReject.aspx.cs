/*
 * Lets a company reject the interview application named by the id query value. It follows the
 * accept page's pattern: only applications whose company user name matches the signed-in user are
 * shown or changed, and any other id goes back to the application list. Rejecting stores an HTML
 * notice that includes the reason, sets the status to AlreadyReject and reloads the labels.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.M.Company.Recruitment
{
    public partial class ApplyJobReject : Class1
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

                // A missing id gives 0. A non-numeric id throws, and the catch redirects to the
                // list.
                Model.PersonYPmanage.Models.ListItem modelListItem = BLL.PersonYPmanage.PersonYPmanage.Get(Convert.ToInt32(Request.QueryString["id"]));
                if (modelListItem != null && modelListItem.CompanyPName == username)
                {
                    l_Person.Text = modelListItem.PersonName;
                    l_AddTime.Text = modelListItem.AddTime.ToString();
                    l_Post.Text = modelListItem.PostName;
                    l_status.Text = BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(modelListItem.Status); ;
                }
                else
                {
                    Response.Redirect("~/M/Company/Recruitment/ApplyJob.aspx");
                }
            }
            catch (Exception)
            {
                Response.Redirect("~/M/Company/Recruitment/ApplyJob.aspx");
            }
        }

        protected void btn_open_Click(object sender, EventArgs e)
        {
            try
            {
                int personypid = Convert.ToInt32(Request.QueryString["id"]);
                string username = BLL.Company.Account.GetCurrentUserUsername();

                Model.PersonYPmanage.Models.ListItem modelListItem = BLL.PersonYPmanage.PersonYPmanage.Get(personypid);
                // Ownership is checked again on postback because the id is read afresh from the
                // query string here.
                if (modelListItem != null && modelListItem.CompanyPName == username)
                {
                    // The reason is HTML-encoded because the notice carries br markup. A blank
                    // reason leaves the notice ending right after its label.
                    string msg = modelListItem.CompanyName + "拒绝了您的面试申请，<br>拒绝原因：" + HttpUtility.HtmlEncode(t_RejectMessage.Text.Trim());
                    // The message is written first. If ChangeStatus then throws, the catch shows
                    // the failure alert and the status stays as it was.
                    BLL.PersonYPmanage.PersonYPmanage.UpdateCompanyMsg(personypid, msg);
                    BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(personypid, Model.PersonYPmanage.Enums.PersonYPmanageStatus.AlreadyReject);
                    Js.JsWindows4Mobile(this, "已经拒绝面试，同时已经通知求职者！");

                    FillData();
                }
                else
                {
                    Response.Redirect("~/M/Company/Recruitment/ApplyJob.aspx");
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Lets the redirect's ThreadAbortException pass through instead of showing the
                // failure alert.
                throw;
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "拒绝面试失败，请检查后重试！");
            }

        }
    }
}
