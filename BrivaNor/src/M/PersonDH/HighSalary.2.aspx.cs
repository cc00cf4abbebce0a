/*
 * Mobile page that shows a job list; on the first request only, it sets the Job_List control's
 * ListType to HighSalary.
 */
namespace BrivaNor.M.PersonDH
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using BrivaNor.Model.Company.Post.Enums;

    public class HighSalary : System.Web.UI.Page
    {
        protected BrivaNor.M.PersonDH.UC.Job_List Job_List;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this, so ListType is not set again after the first load.
            if (!IsPostBack)
            {
                Job_List.ListType = PostListType.HighSalary;
            }
        }
    }
}
