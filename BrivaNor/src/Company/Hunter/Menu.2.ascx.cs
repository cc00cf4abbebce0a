/*
 * User control whose Page_Load is empty, so its code-behind does nothing on load.
 */
namespace BrivaNor.Company.Hunter
{
    public class Menu : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
