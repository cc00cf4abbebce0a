/*
 * Fills the shared header for company pages: a logged-in user sees the company name from
 * GetCompanyNameByUsername, falling back to the username when it is empty, and the details panel
 * is hidden for anonymous visitors.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.Company
{
    public partial class Master : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (BLL.Company.Account.IsLogin())
            {
                string pName = BLL.Company.Account.GetCurrentUserUsername();

                l_CompanyName.Text = BLL.Company.Account.GetCompanyNameByUsername(pName);

                if (l_CompanyName.Text == "")
                {
                    l_CompanyName.Text = pName;
                }

                p_companydeyails.Visible = true;
            }
            else
            {
                p_companydeyails.Visible = false;
            }

            // The navigation highlight is set on every request, whether or not anyone is logged
            // in.
            Nav1.CurrentNavItem = UC.Common.NavItem.FindPerson;

        }
    }
}
