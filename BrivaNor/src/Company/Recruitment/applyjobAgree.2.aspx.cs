/*
 * Lets a company accept an interview application identified by the id query parameter. FillData
 * shows the applicant, post, date and status. The save handler builds an HTML interview notice
 * from the time, address and optional documents boxes, stores it, and sets the status to
 * Company_AgreeConnect. Both paths re-check that the record belongs to the logged-in company;
 * otherwise, or on any exception, they send the browser to the site root.
 */
using System;
 
 
 
 
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.PersonYPmanage;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Company.Recruitment
{
    public partial class ApplyJobAgree : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            Account.CheckIfNeedFinishDetails();

            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Profile;
            if (!Page.IsPostBack)
            {
                FillData();
            }
        }

        /// <summary>
        /// A missing, unparsable or foreign id ends in a redirect to the site root.
        /// </summary>
        private void FillData()
        {
            try
            {
                string cpName = Account.GetCurrentUserUsername();
                int pYID = Convert.ToInt32(Request.QueryString["id"]);
                BrivaNor.Model.PersonYPmanage.Models.ListItem li = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Get(pYID);
                if (li != null && li.CompanyPName == cpName)
                {
                    l_Person.Text = li.PersonName;
                    l_AddTime.Text = li.AddTime.ToString();
                    l_Post.Text = li.PostName;
                    // Shows the status through its enum description rather than its raw name.
                    l_status.Text = BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(li.Status);
                }
                else
                {
                    Response.Redirect("~/");
                }
            }
            catch (Exception)
            {
                Response.Redirect("~/");
            }
        }

        protected void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                int pYID = Convert.ToInt32(Request.QueryString["id"]);
                string cpName = Account.GetCurrentUserUsername();
                BrivaNor.Model.PersonYPmanage.Models.ListItem li = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Get(pYID);
                if (li != null && li.CompanyPName == cpName)
                {
                    // The documents line is added only when t_Doc is non-blank after trimming.
                    // Time and documents are trimmed, but the address is used as typed.
                    string companyMsg = li.CompanyName + "已经通过了您的面试申请<br>面试时间：" + t_Time.Text.Trim() + "<br>面试地点" + t_Address.Text + (t_Doc.Text.Trim() == "" ? "" : "<br>面试时需要携带以下资料：" + t_Doc.Text.Trim()) + "<br />请准时参加面试。";
                    // The message is stored before the status change, and FillData runs afterwards
                    // so the status label shows the new status.
                    BrivaNor.BLL.PersonYPmanage.PersonYPmanage.UpdateCompanyMsg(pYID, companyMsg);
                    BrivaNor.BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(pYID,  PersonYPmanageStatus.Company_AgreeConnect);
                    Js.RichJsWindows(this, "面试通知已经发送！");
                    FillData();
                }
                else
                {
                    Response.Redirect("~/");
                }
            }
            catch (Exception)
            {
                Response.Redirect("~/");
            }
        }
    }
}
