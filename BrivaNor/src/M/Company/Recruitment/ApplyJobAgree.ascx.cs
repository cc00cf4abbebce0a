/*
 * Lets a logged-in company accept a job seeker's interview application named by the id query
 * value. FillData and btn_open_Click each reload the application and continue only when its
 * CompanyPName equals the current username; otherwise they redirect to the application list.
 * Accepting builds an HTML notice from the time, place and optional documents, stores it on the
 * application, sets the status to 邀请被接受 and redisplays the record.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.PersonYPmanage.Enums;


namespace BrivaNor.M.Company.Recruitment
{
    public partial class ApplyJobAgree : BLL.WebPage.Mobile.MasterPage.Company.LogedIn
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin4Mobile();
            // Both account checks run on every request before any data is loaded.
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
                // A missing id converts to 0 and a non-numeric one throws; the catch below sends
                // the throwing case to the list page.
                if (ct != null && ct.CompanyPName == username)
                {
                    //显示
                    l_Person.Text = ct.PersonName;
                    l_AddTime.Text = ct.AddTime.ToString();
                    l_Post.Text = ct.PostName;
                    l_status.Text = BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(ct.Status);
                    // An empty status description is shown as 申请中.
                    if(l_status.Text.Trim()==""){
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
                int id = Convert.ToInt32(Request.QueryString["id"]);
                string username = BLL.Company.Account.GetCurrentUserUsername();
                //验证模型
                var ct = BLL.PersonYPmanage.PersonYPmanage.Get(id);
                if (ct != null && ct.CompanyPName == username)
                {
                    //数据处理
                    string companymsg = ct.CompanyName+ "已经通过了您的面试申请<br>面试时间："+HttpUtility.HtmlEncode(t_Time.Text.Trim())+"，<br>面试地点"+HttpUtility.HtmlEncode(t_Address.Text)+   (t_Doc.Text.Trim()==""?"":"，<br>面试时需要携带以下资料："+HttpUtility.HtmlEncode(t_Doc.Text.Trim()))+"，请及时参加面试。";
                    // User-entered text is HTML-encoded because the notice itself carries <br>
                    // markup. The documents clause is added only when t_Doc is not blank.
                    BLL.PersonYPmanage.PersonYPmanage.UpdateCompanyMsg(id, companymsg);
                    BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(id, PersonYPmanageStatus.邀请被接受);
                    //提示
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "面试通知已经发送！");
                    FillData();
                }
                else
                {
                    Response.Redirect("~/M/Company/Recruitment/ApplyJob.aspx");
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // The abort raised by Response.Redirect is rethrown so the redirect is not
                // reported as a send failure.
                throw;
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "面试通知发送失败，请检查后重试！");
            }
        }
    }
}
