/*
 * User control with an empty Page_Load; its code-behind does nothing on load.
 */
namespace BrivaNor.Company.Money
{
    public class Menu : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
