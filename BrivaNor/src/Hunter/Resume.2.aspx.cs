/*
 * Shows one resume, chosen by the id query value, and other IsVald resumes with the same desired
 * post. When no row is found, or its Status is not IsVald, an alert with a redirect is issued.
 * Otherwise the row binds to the show repeater, and its DesirePost value becomes the category for
 * the related list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL;
using BrivaNor.Model.Hunter.Model;

namespace BrivaNor.Hunter
{
    public partial class Resume : System.Web.UI.Page
    {
        /// <summary>
        /// Public so the markup can read the desired post category. It stays 0 when no resume is
        /// shown.
        /// </summary>
        public int JonTreeClassID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.Hunter;
            SubNav.CurrentNavItem = BrivaNor.Hunter.UC.NavItem.Resumes;
            if (!Page.IsPostBack)
            {
                int id = Convert.ToInt32(Request.QueryString["id"]);
                System.Data.DataTable dt = BrivaNor.BLL.Hunter.Resumes.GetDataTable(id);
                if (dt == null || dt.Rows.Count == 0)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows("简历不存在!", "/hunter");
                }
                else if (Convert.ToInt32(dt.Rows[0]["Status"]) != (int)(BrivaNor.Model.Hunter.Enums.ResumeStatus.IsVald))
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows("简历不存在!", "/hunter");
                }
                else
                {
                    show.DataSource = dt;
                    show.DataBind();
                    JonTreeClassID = Convert.ToInt32(dt.Rows[0]["DesirePost"]);
                    // The related list is limited to IsVald resumes and passes 10 as its count
                    // argument.
                    List<ResumeListItem> _resumes = BrivaNor.BLL.Hunter.Resumes.List(new Model.Hunter.Model.ResumeSearchkey() { Status = Model.Hunter.Enums.ResumeStatus.IsVald ,JobTreeID=JonTreeClassID}, 10);
                    Repeater_resumes.DataSource = _resumes;
                    Repeater_resumes.DataBind();
                }
            }
        }
    }
}
