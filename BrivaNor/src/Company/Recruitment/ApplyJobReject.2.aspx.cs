/*
 * Lets a logged-in company reject an application record named by the id query parameter. Page_Load
 * checks the login and whether profile details must be finished, then on the first request
 * FillData shows the applicant, time, post and status. btn_save_Click loads the same record again
 * and stores a rejection message built from the company name and the entered reason. It then sets
 * the status to ApplyJobNo2, shows a script alert and refills the labels. Both methods send the
 * browser to the site root when the record is missing, belongs to another company, or the id
 * cannot be converted.
 */
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.Model.PersonYPmanage.Models;

namespace BrivaNor.Company.Recruitment
{
    public class ApplyJobReject : System.Web.UI.Page
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Recruitment.Menu Menu1;
        protected global::System.Web.UI.WebControls.Label l_status;
        protected global::System.Web.UI.WebControls.Label l_Person;
        protected global::System.Web.UI.WebControls.Label l_AddTime;
        protected global::System.Web.UI.WebControls.Label l_Post;
        protected global::System.Web.UI.WebControls.TextBox t_RejectMessage;
        protected global::System.Web.UI.WebControls.Button btn_save;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin();
            BrivaNor.BLL.Company.Account.CheckIfNeedFinishDetails();
            this.Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Profile;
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
                // Convert.ToInt32 turns a missing id (null) into 0 and throws on non-numeric text;
                // a throw reaches the catch below and redirects to the root.
                ListItem listM = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Get(System.Convert.ToInt32(Request.QueryString["id"]));
                // Only a record whose CompanyPName equals the current username is shown; a null
                // result is handled like a bad id.
                if (listM != null && listM.CompanyPName == username)
                {
                    l_Person.Text = listM.PersonName;
                    l_AddTime.Text = listM.AddTime.ToString();
                    l_Post.Text = listM.PostName;
                    l_status.Text = BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(listM.Status);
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
        /// 拒绝申请
        /// </summary>
        protected void btn_save_Click(object sender, System.EventArgs e)
        {
            try
            {
                int id = System.Convert.ToInt32(Request.QueryString["id"]);
                string username = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                // The record is read and its ownership checked again on the postback, because the
                // id comes from the URL each time and not from what FillData displayed.
                ListItem listM = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Get(id);
                if (listM != null && listM.CompanyPName == username)
                {
                    // The saved message is the company name, a fixed notice with an HTML <br>
                    // break, and the trimmed reason, so it carries HTML markup.
                    string co = listM.CompanyName + "拒绝了您的面试申请，<br>拒绝原因：" + t_RejectMessage.Text.Trim();
                    BrivaNor.BLL.PersonYPmanage.PersonYPmanage.UpdateCompanyMsg(id, co);
                    // The message is saved before the status change, so the record already holds
                    // the reason once its status becomes ApplyJobNo2.
                    BrivaNor.BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(id, PersonYPmanageStatus.ApplyJobNo2);
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "已经拒绝面试，同时已经通知求职者！");
                    // Refills the labels so the status shown reflects the change just made.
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
