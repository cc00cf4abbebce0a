/*
 * Lists the current company's posts that have the IsHotJob flag set, by configuring the embedded
 * UC_PostList1 after the two Account checks and the Nav2 highlighting.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.Company.UserControls;

namespace BrivaNor.Company.Post
{
    public partial class HotJob : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            Account.CheckIfNeedFinishDetails();

            Nav2.CurrentNavItem = NavItem.Posts;
            if (!this.Page.IsPostBack)
            {
                // The page's Load fires before the child control's Load, so the list binds with
                // this key.
                this.UC_PostList1.SearchKey = new BrivaNor.Model.Company.Post.Model.PostSearchKey4CompanyEdit();
                this.UC_PostList1.SearchKey.IsHotJob = true;
            }
        }
    }
}
