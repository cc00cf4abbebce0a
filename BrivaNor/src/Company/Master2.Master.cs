/*
 * Shows the company-details panel only to logged-in company accounts, and labels it with the
 * company name looked up from the username.
 */
using System;
using System.Web;
using System.Web.Security;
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
                string pname = BLL.Company.Account.GetCurrentUserUsername();

                l_CompanyName.Text = BLL.Company.Account.GetCompanyNameByUsername(pname);
                // When the lookup yields empty text, the username itself is shown, so the label is
                // never blank.
                if (l_CompanyName.Text == "")
                    l_CompanyName.Text = pname;
                this.p_companydeyails.Visible = true;
            }
            else
            {
                this.p_companydeyails.Visible = false;
            }
        }
    }
}
