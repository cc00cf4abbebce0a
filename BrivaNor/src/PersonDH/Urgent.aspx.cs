/*
 * Shows the urgent-hiring job page. On each request it marks the urgent-job navigation items, and
 * on the first request it loads the shared Post_Rich_list control, set to the 紧急招聘 list, into the
 * placeholder.
 */
using System;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.UC.Common;
namespace BrivaNor.PersonDH
{
public class Urgent : System.Web.UI.Page
{
    protected Nav Nav1;
    protected UC.SubNav SubNav1;
    protected UC.Filter Filter1;
    protected System.Web.UI.WebControls.PlaceHolder PlaceHolder_List;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Unlike the other job list pages, this one marks UrgentJob in the main navigation rather
        // than FindJob.
        Nav1.CurrentNavItem = NavItem.UrgentJob;
        SubNav1.CurrentNavItem = UC.NavItem.Urgent;

       
        if (!IsPostBack)
        {
            UC.Post_Rich_list c = (UC.Post_Rich_list)this.Page.LoadControl("~/PersonDH/UC/Post_Rich_list.ascx");
            c.ListType = PostListType.紧急招聘;
            c.ListTitle = "紧急招聘";
            PlaceHolder_List.Controls.Add(c);
           
        }
    }
}
}
