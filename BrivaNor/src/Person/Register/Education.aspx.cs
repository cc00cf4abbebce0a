/*
 * Registration step where the person enters education history through the UC_EducationHistory
 * control. That control receives the current username through its CompanyPName property. Saving
 * checks the stored person details. With no row or an empty RealName the user goes back to
 * default.aspx. With a null or blank studyhis a popup asks for education first. Only then does the
 * flow move on to CreateResumeSuccessfully.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Person.Register
{
    public class Education : System.Web.UI.Page
    {
        protected UC.Common.Nav Nav2;
        protected UC.Common.HotPosts HotPosts1;
        protected BrivaNor.Person.Profile.UC_EducationHistory UC_EducationHistory1;
        protected ImageButton btn_save;
        #region page event
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                string userName = BLL.Person.Account.GetCurrentUserUsername();
                // Set only on the first request, so the control must keep the name across its own
                // postbacks.
                this.UC_EducationHistory1.CompanyPName = userName;
     
            }
        }
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {

            DataTable data_profile = BLL.Person.Account.PersonDetails(BLL.Person.Account.GetCurrentUserUsername());
            //如果数据表为0，返回简历
            if (data_profile.Rows.Count == 0 || (data_profile.Rows.Count > 0 && data_profile.Rows[0]["RealName"].ToString() == ""))
            {
                Response.Redirect("default.aspx");
                return;
            }
            DataRow drProfile = data_profile.Rows[0];
            // studyhis is treated as missing both when it is DBNull and when it is empty or
            // whitespace.
            if ((drProfile["studyhis"] is DBNull) || (drProfile["studyhis"].ToString().Trim() == ""))
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请首先添加教育经历再进行下一步！");
                return;
            }
            Response.Redirect("CreateResumeSuccessfully.aspx");
        }

        #endregion
    }
}
