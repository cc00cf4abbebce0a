/*
 * Shows one job fair on the mobile site and takes company sign-ups for it. On first load,
 * BindJobfair loads the fair named by the id query string and fills both titles, the introduction,
 * the top image and the company-list, download and map links, which are built from the model's
 * fields; any exception shows the not-found alert. btn_save_click reloads the same fair by id and
 * builds an insert into JobFair_Company from the four form fields plus the fair's id and title. It
 * runs the insert and reports the outcome through the UpdatePanel.
 */
namespace BrivaNor.M.Jobfair
{
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.JobFari;
    using BrivaNor.Code;
    using System;
    using System.Web.UI.WebControls;

    public class Details : System.Web.UI.Page
    {
        protected Image TopImage;
        protected Label l_Title;
        protected Label l_introduce;
        protected HyperLink link_download;
        protected HyperLink link_map;
        protected HyperLink link_company;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected Label l_Title2;
        protected RequiredFieldValidator RequiredFieldValidator14;
        protected TextBox t_CompanyName;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox t_ContactPerson;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected TextBox t_Contact;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected TextBox t_PostName;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        protected Button btn_save;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                this.BindJobfair();
            }
        }

        private void BindJobfair()
        {
            JobFair_Class model = new JobFair_Class();      

            try
            {
                // Convert.ToInt32 turns a missing id into 0; a non-numeric id throws and lands in
                // the catch below, which shows the same alert as a missing fair.
                model.GetModel(Convert.ToInt32(base.Request.QueryString["id"]));

                if (model == null)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "招聘会不存在！");
                }
                else
                {
                    this.l_Title.Text = model.title;
                    this.l_Title2.Text = model.title;
                    this.link_company.NavigateUrl = "~/m/JobFair/companys.aspx?jid=" + model.id.ToString();
                    this.link_download.NavigateUrl = "~/jobFair/upfiles/doc/" + model.yqh;
                    this.link_map.NavigateUrl = "~/jobFair/upfiles/map/" + model.zhPic;
                    // With no top picture the image control is hidden instead of being given a
                    // folder-only URL.
                    if (string.IsNullOrEmpty(model.topPic))
                    {
                        this.TopImage.Visible = false;
                    }
                    else
                    {
                        this.TopImage.ImageUrl = "~/jobFair/upfiles/topPic/" + model.topPic;
                    }                  
                    this.l_introduce.Text = model.content;
                    this.Title = model.title;
                }
            }
            catch (Exception)
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "招聘会不存在！");
            }            
        }


        protected void btn_save_click(object sender, EventArgs e)
        {
            JobFair_Class model = new JobFair_Class();            
            model.GetModel(Convert.ToInt32(base.Request.QueryString["id"]));
            int jobFairID = model.id;
            // Single quotes in the title are doubled so it fits inside the quoted SQL literal
            // below; a null title becomes an empty string.
            string jobFairName = (model.title ?? "").Replace("'", "''");



            // Each form value passes through FormatStr before it is concatenated into the
            // statement.
            string comname = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_CompanyName.Text);
            string comconperson = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_ContactPerson.Text);
            string comcontact = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Contact.Text);
            string compost = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_PostName.Text);
            int comstatus = 0;

            // The values are inserted by position, so their order must match the JobFair_Company
            // columns: a fixed '000', the fair id, the fair title, company name, contact person,
            // contact, post name, status 0 and the server's current time from getdate().
            string inSql = "insert into JobFair_Company values ('" + "000" + "','" + jobFairID.ToString() + "','" + jobFairName
                + "','" + comname + "','" + comconperson + "','" + comcontact + "','" + compost + "','" + comstatus.ToString() + "'" + ",getdate())";


            try
            {
                BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery(inSql);
                BrivaNor.BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(this.UpdatePanel1, "提交成功，等待管理员审核");
                // The fields are cleared only after the insert succeeds, so a failed submission
                // keeps what the user typed.
                t_CompanyName.Text = "";
                t_ContactPerson.Text = "";
                t_Contact.Text = "";
                t_PostName.Text = "";
            }
            catch (Exception)
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(this.UpdatePanel1, "有错误出现，请联系管理员处理");
            }
        }
    }
}
