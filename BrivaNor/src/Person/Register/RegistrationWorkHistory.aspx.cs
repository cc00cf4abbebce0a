/*
 * Work history step of sign-up. The embedded work history control receives the current username on
 * the first load. The next button goes on to AddWillJob.aspx only when the person has a real name
 * and a non-blank workhis value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;

namespace BrivaNor.Person.Register
{
    public partial class WorkHistory : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                string userPname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();

                this.UC_WorkHistory1.CompanyPName = userPname;
            }
        }
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            String userPname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            DataTable dtuserinfo = BrivaNor.BLL.Person.Account.PersonDetails(userPname);
            // A missing person row or an empty RealName redirects to default.aspx.
            if (dtuserinfo.Rows.Count == 0 || (dtuserinfo.Rows.Count > 0 && dtuserinfo.Rows[0]["RealName"].ToString() == ""))
            {
                Response.Redirect("default.aspx");
                return;
            }
            var row = dtuserinfo.Rows[0];
           
            // A null or blank workhis keeps the user here with a prompt to add work experience
            // first.
            if(row["workhis"] is DBNull || row["workhis"].ToString().Trim() == "")
            {
                Js.RichJsWindows(this, "请首先添加工作经历再进行下一步！");
                return;
            }
            
         

            Response.Redirect("AddWillJob.aspx");
        }
    }
}
