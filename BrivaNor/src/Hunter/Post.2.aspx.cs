/*
 * Shows one hunter post, looked up by the id query value, plus a list of related posts. The post
 * is rejected with an alert and redirect when no row comes back. It is also rejected when the
 * viewer is not an admin and its ispast column differs from the in-progress text. Otherwise the
 * row feeds the show repeater, and its category drives the related list.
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
    public partial class Post : System.Web.UI.Page
    {

        /// <summary>
        /// Public so the markup can read the category used for the related posts. It stays 0 until
        /// a post is loaded.
        /// </summary>
        public int JonTreeClassID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.Hunter;
            SubNav.CurrentNavItem = BrivaNor.Hunter.UC.NavItem.Resumes;
            if (!Page.IsPostBack)
            {
                // A missing id converts to 0, while non-numeric text throws.
                int id = Convert.ToInt32(Request.QueryString["id"]);
                System.Data.DataTable dt = BrivaNor.BLL.Hunter.Posts.GetPostDataTable(id);
                if (dt == null || dt.Rows.Count == 0)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows("职位不存在!", "/hunter");
                    Response.End();
                }
                else if (BLL.Admin.Account.IsAdmin()==false&&dt.Rows[0]["ispast"].ToString() != "猎头中..")
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows("职位不存在!", "/hunter");
                    Response.End();
                }
                else
                {
                    show.DataSource = dt;
                    show.DataBind();
                    // The parent job tree id is preferred. When it is 0 or negative, the post's
                    // own jobclassid is used instead, so the related list always targets a
                    // positive category where the data has one.
                    JonTreeClassID = Convert.ToInt32(dt.Rows[0]["JobTreePid"]);
                    if (JonTreeClassID <= 0)
                    {
                        JonTreeClassID = Convert.ToInt32(dt.Rows[0]["jobclassid"]);
                    }
                    // The related list passes 10 as its count argument.
                    List<PostListItem> _posts = BrivaNor.BLL.Hunter.Posts.List(new Model.Hunter.Model.PostSearchkey() {  IsPast=true,JobTreeID = JonTreeClassID }, 10);
                    Repeater_posts.DataSource = _posts;
                    Repeater_posts.DataBind();
                }
            }
        }
    }
}
