/*
 * Shows one job fair, picked by the id query value, with its title, introduction, document and map
 * links and optional banner, and takes a company's request to join it through a form. On the first
 * request, Page_Load loads the fair and binds a fixed first page of ten fairs to the side list.
 * btn_apply_Click reloads the fair from the same id and passes the form fields through FormatStr.
 * It then inserts a JobFair_Company row with seat count 0 and clears the form once the insert
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClassLibrary1;

namespace BrivaNor.JobFair
{
    public class Details : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav1;
        protected UC.SubNav SubNav2;
        protected Image TopImage;
        protected HyperLink link_download;
        protected HyperLink link_map;
        protected HyperLink link_company;
        protected Label l_Title;
        protected Label l_introduce;
        protected Label l_Title2;
        protected TextBox t_CompanyName;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox t_ContactPerson;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox t_Contact;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox t_PostName;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected ImageButton btn_apply;
        protected Repeater rp_jobfairs;
        protected BrivaNor.News.UC.TopNews TopNews1;
        public string JobsLinksHtml = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.JobFair;
            this.SubNav2.CurrentNavItem = JobFair.UC.NavItem.List;

            if (!IsPostBack)
            {
                Code.JobFair_Class bll = new Code.JobFair_Class();

                try
                {
                    bll.GetModel(Convert.ToInt32(Request.QueryString["id"]));
                    // If GetModel leaves id at 0, the fair counts as not found. A missing id query
                    // value converts to 0 and ends up here.
                    if (bll.id == 0)
                    {
                        BLL.CommonFunction.WebPage.Js.JsWindows("招聘会不存在！", "/JobFair");
                    }
                    else
                    {
                        this.l_Title.Text = bll.title;
                        this.l_Title2.Text = bll.title;
                        this.link_company.NavigateUrl = "~/JobFair/companys.aspx?jid=" + bll.id;
                        this.link_download.NavigateUrl = "~/jobFair/upfiles/doc/" + bll.yqh;
                        this.link_map.NavigateUrl = "~/jobFair/upfiles/map/" + bll.zhPic;
                        if (string.IsNullOrEmpty(bll.topPic))
                            this.TopImage.Visible = false;
                        else
                            this.TopImage.ImageUrl = "~/jobFair/upfiles/topPic/" + bll.topPic;

                        // Label.Text is written into the page as it stands, so any markup stored
                        // in content renders as markup.
                        this.l_introduce.Text = bll.content;

                        this.Title = bll.title;
                    }
                }
                catch (Exception ex)
                {
                    // Non-numeric id text lands here and gets the same message as a missing fair.
                    BLL.CommonFunction.WebPage.Js.JsWindows("招聘会不存在！", "/JobFair");
                }

                // The side list is bound even when the fair was not found.
                int pageSize = 10;
                int pageIndex = 1;
                int RecordCount = 0;
                int pageCount = 0;

                DataTable dt = BLL.JobFari.JobFari.List4Show(pageIndex, pageSize, ref RecordCount, ref pageCount);
                this.rp_jobfairs.DataSource = dt;
                this.rp_jobfairs.DataBind();
            }
        }

        /// <summary>
        /// The fair id comes from the query string, so the form post must keep id in its URL.
        /// </summary>
        protected void btn_apply_Click(object sender, ImageClickEventArgs e)
        {
            Code.JobFair_Class bll = new Code.JobFair_Class();
            bll.GetModel(Convert.ToInt32(Request.QueryString["id"]));
            if (bll.id == 0)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows("招聘会不存在！", "/JobFair");
                return;
            }
            int jobfairid = bll.id;
            // Single quotes are doubled because the title is placed inside a quoted SQL string
            // literal.
            string jobfair_name = bll.title.Replace("'", "''");

            string company_name = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_CompanyName.Text);
            string company_person = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_ContactPerson.Text);
            string company_tel = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Contact.Text);
            string company_post = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_PostName.Text);
            int company_seat = 0;
            // Values fill JobFair_Company columns by position: first the literal '000', last the
            // server time from getdate(). Their order must therefore match the table's column
            // order.
            string strSql = "insert into JobFair_Company values ('000','" + jobfairid + "','" + jobfair_name + "','" + company_name + "','" + company_person + "','" + company_tel + "','" + company_post + "','" + company_seat + "',getdate())";
            try
            {
                DAL.Basic.DbHelper.ExecuteNonQuery(strSql);
                BLL.CommonFunction.WebPage.Js.JsWindows("提交成功，等待管理员审核");
                // The form is cleared only after the insert succeeds. If it fails, the catch shows
                // a message and the typed values stay for another try.
                this.t_CompanyName.Text = "";
                this.t_ContactPerson.Text = "";
                this.t_Contact.Text = "";
                this.t_PostName.Text = "";
            }
            catch (Exception ex)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows("有错误出现，请联系管理员处理");
            }
        }
    }
}
