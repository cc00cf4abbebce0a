/*
 * Shows the agent list. After the login check it marks the Money navigation item and, on the first
 * load only, binds the repeater to the result of Code.agent's GetList.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Company.Money
{
    public partial class agent : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();

            Nav2.CurrentNavItem = UserControls.NavItem.Money;

            if (!Page.IsPostBack)
            {
                Code.agent cag = new Code.agent();
                list.DataSource = cag.GetList("");
                list.DataBind();
            }
        }
    }
}
