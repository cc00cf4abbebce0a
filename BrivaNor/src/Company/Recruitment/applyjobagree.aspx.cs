/*
 * Lets a company accept one application, given by the "id" query value, by sending the applicant
 * an interview notice. FillData shows the applicant, post, time and status only when the
 * application belongs to the current company; otherwise it redirects to the site root. The save
 * click repeats that check, stores the composed message, moves the status to IntentionLevelMake,
 * and refills the labels.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.PersonYPmanage;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Data;

namespace BrivaNor.Company.Recruitment
{
    using Account = BrivaNor.BLL.Company.Account;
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

        private void FillData()
        {
            try
            {
                string CurrentCompanyName = Account.GetCurrentUserUsername();
                // A non-numeric id throws and ends in the catch below, which also redirects to the
                // root.
                var Data = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Get(Convert.ToInt32(Request.QueryString["id"]));

                if (Data != null && Data.CompanyPName == CurrentCompanyName)
                {
                    l_Person.Text = Data.PersonName;
                    l_AddTime.Text = Data.AddTime.ToString();
                    l_Post.Text = Data.PostName;
                    // The status label shows the enum's description text rather than its name.
                    l_status.Text = EnumHelper.GetEnumDescription(Data.Status);
                }
                else
                    Response.Redirect("~/");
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
                int id = Convert.ToInt32(Request.QueryString["id"]);
                string CurrentCompanyName = Account.GetCurrentUserUsername();
                var Data = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Get(id);

                if (Data != null && Data.CompanyPName == CurrentCompanyName)
                {
                    // User-typed parts are HTML-encoded because the message embeds <br> tags. The
                    // documents clause is added only when t_Doc is not blank. The address is
                    // encoded without trimming.
                    string WhatToSend = Data.CompanyName + "已经通过了您的面试申请<br>面试时间：" + Server.HtmlEncode(t_Time.Text.Trim()) + "，<br>面试地点" + Server.HtmlEncode(t_Address.Text) + (t_Doc.Text.Trim() == "" ? "" : "，<br>面试时需要携带以下资料：" + Server.HtmlEncode(t_Doc.Text.Trim())) + "，请及时参加面试。";
                    // The message is stored before the status changes, and FillData then reloads
                    // the labels to show the new status.
                    BrivaNor.BLL.PersonYPmanage.PersonYPmanage.UpdateCompanyMsg(id, WhatToSend);
                    BrivaNor.BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(id, PersonYPmanageStatus.IntentionLevelMake);
                    Js.RichJsWindows(this, "面试通知已经发送！");
                    FillData();//重新填充数据
                }
                else
                    Response.Redirect("~/");
            }
            catch (Exception)
            {
                Response.Redirect("~/");
            }
        }
    }
}
