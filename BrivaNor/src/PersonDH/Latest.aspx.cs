/*
 * Sets both navigation bars on every request, and on the first request only loads the posting list
 * control at runtime, configures it, and adds it to the placeholder.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.PersonDH
{
    public partial class Latest : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav1;
        protected BrivaNor.PersonDH.UC.SubNav SubNav1;
        protected BrivaNor.PersonDH.UC.Filter Filter1;
        protected PlaceHolder PlaceHolder_List;

        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.FindJob;
            SubNav1.CurrentNavItem = BrivaNor.PersonDH.UC.NavItem.Latest;
            // Navigation state is set on every request, but the list is built only on the initial,
            // non-postback request.
            if (!IsPostBack)
            {
                // LoadControl returns a plain Control, so the cast is needed to reach ListType and
                // ListTitle; both are set before Controls.Add attaches the list to the page.
                BrivaNor.PersonDH.UC.Post_Rich_list list = (BrivaNor.PersonDH.UC.Post_Rich_list)Page.LoadControl("~/PersonDH/UC/Post_Rich_list.ascx");
                list.ListType = Model.Company.Post.Enums.PostListType.Latest;
                list.ListTitle = "最新职位";
                PlaceHolder_List.Controls.Add(list);
            }
        }
    }
}
