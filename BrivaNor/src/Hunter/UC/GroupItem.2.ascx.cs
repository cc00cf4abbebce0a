/*
 * User control that lists the first page of posts for one job tree id, with the page size taken
 * from p_PopNum. Both settings live in view state, so they must be set before this control's Load
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL;
using BrivaNor.Model.Hunter.Model;

namespace BrivaNor.Hunter.UC
{
    public partial class GroupItem : System.Web.UI.UserControl
    {
        /// <summary>
        /// Page size for the list, which is 5 when never set.
        /// </summary>
        public int p_PopNum
        {
            get
            {
                return this.ViewState["p_PopNum"] == null ? 5 : Convert.ToInt32(this.ViewState["p_PopNum"]);
            }
            set
            {
                this.ViewState["p_PopNum"] = value;
            }
        }
        public int p_PostID
        {
            get
            {
                // Defaults to -1 when unset, and that value is passed unchanged as the JobTreeID
                // filter.
                return this.ViewState["p_PostID"] == null ? -1 : Convert.ToInt32(this.ViewState["p_PostID"]);
            }
            set
            {
                this.ViewState["p_PostID"] = value;
            }
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                int recordCount = 0;
                int maxPage = 0;
                // Only page 1 is fetched. The recordCount and maxPage outputs are filled but not
                // read.
                List<PostListItem> _post = BrivaNor.BLL.Hunter.Posts.List(new Model.Hunter.Model.PostSearchkey() { IsPast = true, JobTreeID = p_PostID }, 1,p_PopNum, ref recordCount, ref maxPage);
                Repeater_posts.DataSource = _post;
                Repeater_posts.DataBind();
            }
        }
    }
}
