/*
 * Shows one job opening chosen by the id query string, with up to ten related openings. Missing
 * rows, and for non-admins rows whose ispast text is not the exact marker string, get an alert and
 * a redirect to /hunter, and Response.End stops the page. The related list searches by the row's
 * JobTreePid, falling back to jobclassid when that is zero or negative, and the chosen value stays
 * in JonTreeClassID.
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
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Hunter;
using BrivaNor.Hunter.UC;
using BrivaNor.Model.Hunter.Model;
using System.Collections.Generic;

namespace BrivaNor.Hunter
{
    public partial class Post : System.Web.UI.Page
    {
        public int JonTreeClassID;
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.Hunter;
            // Highlights the Resumes sub-item, the same one the CV page uses.
            SubNav.CurrentNavItem = UC.NavItem.Resumes;
            if (!Page.IsPostBack)
            {
                DataTable dtResume = BrivaNor.BLL.Hunter.Posts.GetPostDataTable(Convert.ToInt32(Request.QueryString["id"]));
                if (dtResume == null || dtResume.Rows.Count == 0)
                {
                    Js.JsWindows("职位不存在!", "/hunter");
                    // Response.End ends the request by throwing ThreadAbortException, so nothing
                    // after it runs for this request.
                    Response.End();
                    return;
                }
                // Admins skip the ispast test and can view any existing opening.
                if (!BrivaNor.BLL.Admin.Account.IsAdmin())
                {
                    // The comparison is exact, so any difference in the text, including the
                    // trailing dots, hides the row.
                    if (dtResume.Rows[0]["ispast"].ToString() != "猎头中..")
                    {
                        Js.JsWindows("职位不存在!", "/hunter");
                        Response.End();
                        return;
                    }
                }

                show.DataSource = dtResume;
                show.DataBind();
                JonTreeClassID = Convert.ToInt32(dtResume.Rows[0]["JobTreePid"]);
                // For example, JobTreePid 0 with jobclassid 12 gives 12, while JobTreePid 5 gives
                // 5 and jobclassid is ignored.
                if (JonTreeClassID <= 0)
                {
                    JonTreeClassID = Convert.ToInt32(dtResume.Rows[0]["jobclassid"]);
                }
                List<PostListItem> ls = BrivaNor.BLL.Hunter.Posts.List(new PostSearchkey
                {
                    IsPast = true,
                    JobTreeID = JonTreeClassID
                }, 10);
                Repeater_posts.DataSource = ls;
                Repeater_posts.DataBind();
            }

        }
    }
}
