using System;
namespace BrivaNor.PersonDH.UC
{
public class SubNav : System.Web.UI.UserControl
{
    public NavItem CurrentNavItem { get; set; }
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
}
