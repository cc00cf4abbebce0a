/*
 * Shows the embedded post list narrowed by IsHotJob, after calling the two Account checks and
 * selecting the Posts nav item; first loads start from a fresh search key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Company.Post.Model;

namespace BrivaNor.Company.Post
{
    using Account = BrivaNor.BLL.Company.Account;
    public partial class HotJob : System.Web.UI.Page
    {
        protected void Page_Load ( object sender , EventArgs e )
        {
            Account.CheckLogin ();
            Account.CheckIfNeedFinishDetails ();
            this.Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Posts;
            if ( !Page.IsPostBack )
            {
                this.UC_PostList1.SearchKey = new PostSearchKey4CompanyEdit ();
            }
            // Set on every request, postbacks included, because the page's Load runs before the
            // list control's Load and before its row commands rebind.
            this.UC_PostList1.SearchKey.IsHotJob = true;
        }
    }
}
