/*
 * Shows the internship and part-time job page. On each request it marks the find-job navigation
 * items, and on the first request it loads the shared Post_Rich_list control, set to the 实习兼职
 * list, into the placeholder.
 */
using System;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.UC.Common;
namespace BrivaNor.PersonDH
{
public class PartTime : System.Web.UI.Page
{
    protected Nav Nav1;
    protected UC.SubNav SubNav1;
    protected UC.Filter Filter1;
    protected System.Web.UI.WebControls.PlaceHolder PlaceHolder_List;

    protected void Page_Load(object sender, EventArgs e)
    {
        Nav1.CurrentNavItem = NavItem.FindJob;
        SubNav1.CurrentNavItem = UC.NavItem.PartTime;
        if (!IsPostBack)
        {
            // ListType and ListTitle are set before the control is added, and they decide which
            // posts the list shows and the heading it uses.
            UC.Post_Rich_list c = (UC.Post_Rich_list)this.Page.LoadControl("~/PersonDH/UC/Post_Rich_list.ascx");
            c.ListType = PostListType.实习兼职;
            c.ListTitle = "实习兼职";
            PlaceHolder_List.Controls.Add(c);

        }
    }
}
}
