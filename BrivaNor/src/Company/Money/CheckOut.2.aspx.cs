/*
 * Page that only requires a logged-in company account and marks Money as the current navigation
 * item; it binds no data.
 */
namespace BrivaNor.Company.Money
{
    public class CheckOut : System.Web.UI.Page
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Recruitment.Menu Menu1;
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin();
            this.Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Money;
        }
    }
}
