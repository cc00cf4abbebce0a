/*
 * Shows one job fair and takes a company's sign-up for it. On first load BindJobfair loads the
 * fair named by the id query value and fills in the titles, introduction and top image, plus the
 * links to its companies list, document and map. btn_save_click loads the same fair again and
 * builds an insert into JobFair_Company from its id, its title and the four form fields. The
 * outcome is reported in a popup sent through UpdatePanel1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Code;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.DAL.Basic;


namespace BrivaNor.M.Jobfair
{
    public partial class Details : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindJobfair();
            }
        }

        private void BindJobfair()
        {
            JobFair_Class jf = new JobFair_Class();
            try
            {
                // GetModel fills jf in place. A non-numeric id, or any exception while loading,
                // lands in the catch below and shows the not-found popup.
                jf.GetModel(Convert.ToInt32(Request.QueryString["id"]));


                if (jf == null)
                {
                    Js.JsWindows4Mobile(this,"招聘会不存在！");
                    return;
                }


                l_Title.Text = jf.title;
                l_Title2.Text = jf.title;
                // The companies link passes this fair's id as jid, the value the companies page
                // reads.
                link_company.NavigateUrl = "~/m/JobFair/companys.aspx?jid=" + jf.id;
                link_download.NavigateUrl = "~/jobFair/upfiles/doc/" + jf.yqh;
                link_map.NavigateUrl = "~/jobFair/upfiles/map/" + jf.zhPic;
                // With no top picture stored, the image is hidden instead of pointing at the bare
                // folder.
                if (string.IsNullOrEmpty(jf.topPic))
                {
                    TopImage.Visible = false;
                }
                else
                {
                    TopImage.ImageUrl = "~/jobFair/upfiles/topPic/" + jf.topPic;
                }
                l_introduce.Text = jf.content;


                //页面的标题
                Title = jf.title;

            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this,"招聘会不存在！");
                return;
            }

        }
        protected void btn_save_click(object sender, EventArgs e)
        {
            JobFair_Class jf = new JobFair_Class();
            jf.GetModel(Convert.ToInt32(Request.QueryString["id"]));


            int aid = jf.id;//招聘会ID
            // Single quotes are doubled because the title goes inside a quoted SQL literal; a null
            // title becomes an empty string.
            string atitle = (jf.title ?? "").Replace("'", "''");
            string CompanyName = StrEncode.FormatStr(t_CompanyName.Text);//企业名称
            string ContactPerson = StrEncode.FormatStr(t_ContactPerson.Text);//联系人
            string Contact = StrEncode.FormatStr(t_Contact.Text);//联系电话
            string PostName = StrEncode.FormatStr(t_PostName.Text);//招聘职位
            int State = 0;

            #region

            // Values follow the table's column order: a fixed '000', the fair id, the title, the
            // four fields, State 0 and the server time from getdate().
            string strSql = "insert into JobFair_Company values ('000','" + aid + "','" + atitle + "','" + CompanyName + "','" + ContactPerson + "','" + Contact + "','" + PostName + "','" + State + "',getdate())";
            try
            {
                DbHelper.ExecuteNonQuery(strSql);

                Js.AjaxJsWindows4Mobile(UpdatePanel1, "提交成功，等待管理员审核");

                // The boxes are cleared only after a successful insert, so a failed submission
                // keeps what the user typed.
                t_CompanyName.Text = "";
                t_ContactPerson.Text = "";
                t_Contact.Text = "";
                t_PostName.Text = "";
            }
            catch (Exception)
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel1, "有错误出现，请联系管理员处理");
            }

            #endregion

        }
    }
}
