/*
 * Shows one published CV chosen by the id query string, followed by up to ten related CVs. The row
 * is loaded, and a missing row or one whose Status is not 3 gets an alert and a redirect to
 * /hunter. Otherwise the row is bound to show, and its DesirePost becomes the JobTreeID of a
 * Resumes.List search limited to RecommendedPublic status. The public field JonTreeClassID keeps
 * that DesirePost value after Page_Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Admin;
using BrivaNor.Model.Hunter.Model;
using Resumes = BrivaNor.BLL.Hunter.Resumes;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Hunter.UC;
using System.Collections.Generic;

namespace BrivaNor.Hunter
{
    public partial class Resume : System.Web.UI.Page
    {
        public int JonTreeClassID;
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.Hunter;
            SubNav.CurrentNavItem = UC.NavItem.Resumes;
            if (!Page.IsPostBack)
            {
                // A missing id converts to 0 and is looked up like any other number.
                DataTable dtResume = BrivaNor.BLL.Hunter.Resumes.GetDataTable(Convert.ToInt32(Request.QueryString["id"]));
                if (dtResume == null || dtResume.Rows.Count == 0)
                {
                    Js.JsWindows("简历不存在!", "/hunter");
                    return;
                }
                // Any row whose Status is not 3 gets the same message as a missing row, so the
                // user cannot tell the two cases apart.
                if (Convert.ToInt32(dtResume.Rows[0]["Status"]) != (int)Model.Hunter.Enums.ResumeStatus.RecommendedPublic)
                {
                    Js.JsWindows("简历不存在!", "/hunter");
                    return;
                }

                show.DataSource = dtResume;
                show.DataBind();
                JonTreeClassID = Convert.ToInt32(dtResume.Rows[0]["DesirePost"]);
                // The list is capped at 10 items.
                List<ResumeListItem> ls = BrivaNor.BLL.Hunter.Resumes.List(new ResumeSearchkey
                {
                    Status = Model.Hunter.Enums.ResumeStatus.RecommendedPublic,
                    JobTreeID = JonTreeClassID,
                }, 10);
                Repeater_resumes.DataSource = ls;
                Repeater_resumes.DataBind();
            }

        }
    }
}
