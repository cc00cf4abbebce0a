/*
 * Education step of sign-up. The embedded education history control gets the current username on
 * the first load. The next button moves on to CreateResumeSuccessfully.aspx only once the person's
 * record has a real name and a non-blank studyhis value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BrivaNor.BLL.CommonFunction.Safe.DataValid;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;

namespace BrivaNor.Person.Register
{
    public partial class Education : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                string userPname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();

                this.UC_EducationHistory1.CompanyPName = userPname;
            }
        }
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            String userPname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            DataTable dtuserinfo = BrivaNor.BLL.Person.Account.PersonDetails(userPname);
            // A missing person row or an empty RealName sends the user to default.aspx.
            // Response.Redirect with one argument ends the request, so the row read below never
            // runs in that case.
            if (dtuserinfo.Rows.Count == 0 || (dtuserinfo.Rows.Count > 0 && dtuserinfo.Rows[0]["RealName"].ToString() == ""))
            {
                Response.Redirect("default.aspx");
            }


            var row = dtuserinfo.Rows[0];
            // A null or whitespace-only studyhis counts as no education yet, and keeps the user on
            // this page with a popup.
            if (row["studyhis"] is DBNull || row["studyhis"].ToString().Trim() == "")
            {
                Js.RichJsWindows(this, "请首先添加教育经历再进行下一步！");
                return;
            }



            Response.Redirect("CreateResumeSuccessfully.aspx");
        }
    }
}
