/*
 * Shows a single job fair chosen by the id query value and lets a company apply to take part. On
 * first load Page_Load fills the titles, links, top image and introduction, and binds the first
 * page of fairs to a side list. btn_apply_Click reloads the fair from the same id, rather than
 * from page state, and inserts one application row built from the form's four fields.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace BrivaNor.JobFair
{
    public partial class Details : System.Web.UI.Page
    {
        public string JobsLinksHtml = "";
        /// <summary>
        /// Holds the fair title once the fair is found; it stays empty when the fair could not be
        /// loaded.
        /// </summary>
        public string _title = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.JobFair;
            SubNav2.CurrentNavItem = BrivaNor.JobFair.UC.NavItem.List;
            if (!IsPostBack)
            {
                Code.JobFair_Class jf = new Code.JobFair_Class();
                try
                {
                    // A missing id becomes 0. A non-numeric id throws FormatException, which is
                    // caught below. Both cases end in the same not-found alert and redirect to
                    // /JobFair.
                    jf.GetModel(Convert.ToInt32(Request.QueryString["id"]));
                    if (jf == null || jf.title == null)
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("招聘会不存在！", "/JobFair");
                    }
                    else
                    {

                        this.l_Title.Text = jf.title;
                        this.l_Title2.Text = jf.title;
        

                        link_company.NavigateUrl = "~/JobFair/companys.aspx?jid=" + jf.id;
                        link_download.NavigateUrl = "~/jobFair/upfiles/doc/" + jf.yqh;
                        link_map.NavigateUrl = "~/jobFair/upfiles/map/" + jf.zhPic;
                        if (string.IsNullOrEmpty(jf.topPic))
                        {
                            TopImage.Visible = false;
                        }
                        else
                        {
                            this.TopImage.ImageUrl = "~/jobFair/upfiles/topPic/" + jf.topPic;
                        }

                        this.l_introduce.Text = jf.content;
                        _title = jf.title;
                    }
                }
                catch (Exception)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("招聘会不存在！", "/JobFair");
                }

                // The side list is fixed to page 1 with 10 fairs.
                int pageSize = 10;
                int pageIndex = 1;

                int totalCount = 0;
                int pageCount = 0;
                System.Data.DataTable dt = BrivaNor.BLL.JobFari.JobFari.List4Show(pageIndex, pageSize, out totalCount, out pageCount);
                this.rp_jobfairs.DataSource = dt;
                this.rp_jobfairs.DataBind();
            }
        }

        protected void btn_apply_Click(object sender, ImageClickEventArgs e)
        {
            Code.JobFair_Class jf = new Code.JobFair_Class();
            // The id is read from the query string again because a postback does not rerun the
            // first-load code. A jf.id of 0 is treated as "no such fair".
            jf.GetModel(Convert.ToInt32(Request.QueryString["id"]));
            if (jf.id == 0)
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("招聘会不存在！", "/JobFair");
                return;
            }

            int jfid = jf.id;
            // Single quotes in the title are doubled so it fits inside the quoted SQL literal,
            // e.g. It's becomes It''s. A null title stays null and concatenates as an empty
            // string.
            string jftitle = jf.title == null ? null : jf.title.Replace("'", "''");

            // Each of the four form fields goes through FormatStr before it is placed in the
            // statement.
            string cName = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_CompanyName.Text);
            string cPerson = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_ContactPerson.Text);
            string cTel = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Contact.Text);
            string cPost = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_PostName.Text);
            // passFlag starts at 0, and the success message tells the user the entry awaits
            // administrator review.
            int passFlag = 0;
            // The VALUES list is positional, so it must match the column order of JobFair_Company.
            // The order is a fixed '000', the fair id, the fair title, company name, contact
            // person, contact, post name, passFlag, and then the server time from getdate().
            string sql = "insert into JobFair_Company values ('000','" + jfid.ToString()
                + "','" + jftitle + "','" + cName + "','" + cPerson + "','" + cTel + "','" + cPost
                + "','" + passFlag.ToString() + "',getdate())";
            try
            {
                DAL.Basic.DbHelper.ExecuteNonQuery(sql);
                BLL.CommonFunction.WebPage.Js.JsWindows("提交成功，等待管理员审核");
                // The inputs are cleared only after the insert succeeds. On failure they stay
                // filled so the user can retry.
                t_CompanyName.Text = "";
                t_ContactPerson.Text = "";
                t_Contact.Text = "";
                t_PostName.Text = "";
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows("有错误出现，请联系管理员处理");
            }
        }

    }
}
