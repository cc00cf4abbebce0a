/*
 * Lets a logged-in company reject an interview application named by the id query value. FillData
 * shows the applicant, time, post and status description. btn_open_Click stores a rejection notice
 * with the HTML-encoded reason, sets the status to 邀请被拒绝 and redisplays the record. Both steps
 * reload the application and act only when its CompanyPName matches the current username, and they
 * redirect to the application list otherwise.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.PersonYPmanage.Enums;


namespace BrivaNor.M.Company.Recruitment
{
    public partial class ApplyJobReject : BLL.WebPage.Mobile.MasterPage.Company.LogedIn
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
                // A missing id converts to 0 and a non-numeric one throws; a throw leads through
                // the catch to the list page.
                if (ct != null && ct.CompanyPName == username)
                {
                    //显示
                    l_Person.Text = ct.PersonName;
                    l_AddTime.Text = ct.AddTime.ToString();
                    l_Post.Text = ct.PostName;
                    // Unlike the accept page, an empty status description is shown as it is.
                    l_status.Text = BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(ct.Status);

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
                int id = Convert.ToInt32(Request.QueryString["id"]);
                string username = BLL.Company.Account.GetCurrentUserUsername();
                //验证模型
                var ct = BLL.PersonYPmanage.PersonYPmanage.Get(id);
                if (ct != null && ct.CompanyPName == username)
                {
                    //数据处理
                    string companymsg = ct.CompanyName + "拒绝了您的面试申请，<br>拒绝原因：" + HttpUtility.HtmlEncode(t_RejectMessage.Text.Trim());
                    // The reason is HTML-encoded because the notice mixes it with <br> markup; an
                    // empty reason still produces a notice.
                    BLL.PersonYPmanage.PersonYPmanage.UpdateCompanyMsg(id, companymsg);
                    BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(id, PersonYPmanageStatus.邀请被拒绝);
                    //提示
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "已经拒绝面试，同时已经通知求职者！");
                    FillData();
                }
                else
                {
                    Response.Redirect("~/M/Company/Recruitment/ApplyJob.aspx");
                }
            }
            catch (Exception)
            {
                // Any failure while saving, including the abort that Response.Redirect raises,
                // ends on the list page without an error message.
                Response.Redirect("~/M/Company/Recruitment/ApplyJob.aspx");
            }
        }
    }
}
