/*
 * Lets a company accept the interview application named by the id query value. FillData and the
 * button handler both reload the application and continue only when its company user name equals
 * the signed-in user; otherwise they redirect to the application list. Accepting stores an HTML
 * notice for the applicant, sets the status to Accept and reloads the labels.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.M.Company.Recruitment
{
    public partial class ApplyJobAgree : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin4Mobile();
            // The login check and the profile check both run on every request, in this order,
            // before any application is read.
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

                // A missing id converts to 0. A non-numeric id throws, and the catch below
                // redirects to the list.
                Model.PersonYPmanage.Models.ListItem modelListItem = BLL.PersonYPmanage.PersonYPmanage.Get(Convert.ToInt32(Request.QueryString["id"]));
                if (modelListItem != null && modelListItem.CompanyPName == username)
                {
                    l_Person.Text = modelListItem.PersonName;
                    l_AddTime.Text = modelListItem.AddTime.ToString();
                    l_Post.Text = modelListItem.PostName;
                    l_status.Text = BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(modelListItem.Status);
                    // A status whose description is empty shows the fallback text instead of a
                    // blank label.
                    if (l_status.Text.Trim() == "")
                    {
                        l_status.Text = "申请中";
                    }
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
                if (modelListItem != null && modelListItem.CompanyPName == username)
                {
                    // The typed time, address and materials are HTML-encoded because the notice
                    // itself contains br tags. The materials clause is left out entirely when
                    // t_Doc is blank.
                    string msg = modelListItem.CompanyName + "已经通过了您的面试申请<br>面试时间：" + HttpUtility.HtmlEncode(t_Time.Text.Trim()) + "，<br>面试地点" + HttpUtility.HtmlEncode(t_Address.Text) + (t_Doc.Text.Trim() == "" ? "" : "，<br>面试时需要携带以下资料：" + HttpUtility.HtmlEncode(t_Doc.Text.Trim())) + "，请及时参加面试。";
                    BLL.PersonYPmanage.PersonYPmanage.UpdateCompanyMsg(personypid, msg);
                    BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(personypid, Model.PersonYPmanage.Enums.PersonYPmanageStatus.Accept);
                    
                    Js.JsWindows4Mobile(this, "面试通知已经发送！");

                    // Reloads so that the status label shows the description of Accept.
                    FillData();
                }
                else
                {
                    Response.Redirect("~/M/Company/Recruitment/ApplyJob.aspx");
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Response.Redirect ends the request by raising ThreadAbortException. Rethrowing
                // it keeps the redirect from being turned into the failure alert below.
                throw;
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "面试通知发送失败，请检查后重试！");
            }

        }
    }
}
