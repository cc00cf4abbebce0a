/*
 * Company hunter page whose code-behind requires a company login and highlights the Hunter
 * navigation item; it sets nothing on its Menu1 or UC_PostList1 controls.
 */
namespace BrivaNor.Company.Hunter
{
    public class Default : System.Web.UI.Page
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Hunter.Menu Menu1;
        protected global::BrivaNor.Company.Hunter.UC_PostList UC_PostList1;
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin();
            this.Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Hunter;
            if (!this.Page.IsPostBack)
            {
            }
        }
    }
}
