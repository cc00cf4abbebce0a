/*
 * Sets the main and sub navigation highlights on every request, but fills the resume and
 * job-category repeaters only on the first load, so postbacks keep the bound items instead of
 * querying again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;

namespace BrivaNor.Hunter
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.Hunter;

            SubNav.CurrentNavItem = UC.NavItem.Homepage;

            // Skipping rebinding on postback lets the repeaters restore their items from view
            // state; rebinding would discard them.
            if (!this.Page.IsPostBack)
            {
                BindLatestResumes();
                BindGroupLatestPost();
            }
        }

        private void BindLatestResumes()
        {
            Repeater_resums.DataSource = BLL.Hunter.Resumes.List(new Model.Hunter.Model.ResumeSearchkey { Status = Model.Hunter.Enums.ResumeStatus.IsNormal }, 10);
            Repeater_resums.DataBind();
        }

        private void BindGroupLatestPost()
        {
            // Despite the method and repeater names, this binds job categories, not posts.
            Repeater_latest_posts.DataSource = BLL.Dictionary.Common.JobTree_ShowInHunterHomepage(null);
            Repeater_latest_posts.DataBind();
        }

    }
}
