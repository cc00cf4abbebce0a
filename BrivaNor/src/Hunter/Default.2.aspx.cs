/*
 * Renders the hunter section home page. It marks the hunter tab and the home sub-tab as current.
 * On the first request it fills one repeater with the newest resumes in IsVald status, passing 10
 * as the count argument. It fills another repeater with the job tree entries returned for the
 * hunter homepage.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Hunter
{
    public partial class Default : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.Hunter;
            SubNav.CurrentNavItem = UC.NavItem.Homepage;
            
            // Data is bound only on the first request, so both repeaters keep their rows across
            // postbacks through view state.
            if (!Page.IsPostBack)
            {
                BindLatestResumes();
                BindGroupLatestPost();                
            }
        }
        /// <summary>
        /// 列出最新的通过审核的简历
        /// </summary>
        private void BindLatestResumes()
        {
            Repeater_resums.DataSource = BLL.Hunter.Resumes.List(new Model.Hunter.Model.ResumeSearchkey() { Status = Model.Hunter.Enums.ResumeStatus.IsVald }, 10);
            Repeater_resums.DataBind();
        }
        /// <summary>
        /// 根据猎头招聘职位分类绑定最近猎头招聘信息（未过期）
        /// </summary>
        private void BindGroupLatestPost()
        {
           Repeater_latest_posts.DataSource=BLL.Dictionary.Common.JobTree_ShowInHunterHomepage();
           Repeater_latest_posts.DataBind();
        }
    }
}
