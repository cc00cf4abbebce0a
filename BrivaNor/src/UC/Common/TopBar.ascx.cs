/*
 * Renders the top bar. It derives a bare domain from the application's PageUrl setting into the
 * public domain field. When a company or person user is signed in, it hides the anonymous panel
 * and shows a greeting for that user.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.UC.Common
{
    public partial class TopBar : System.Web.UI.UserControl
    {
        public string domain = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            domain = Application["PageUrl"].ToString().ToLower();
            domain = domain.Replace("http://", "");
            if (domain.StartsWith("www"))
            {
                domain = domain.Substring(3);
            }
            if (domain.StartsWith("."))
            {
                domain = domain.Substring(1);
            }

            string companyName = BLL.Company.Account.GetCurrentUserUsername();
            string personName = BLL.Person.Account.GetCurrentUserUsername();
            // The company check runs first, so when both kinds of user are signed in, only the
            // company panel is shown.
            if (!string.IsNullOrEmpty(companyName) || !string.IsNullOrEmpty(personName))
            {
                p_no_login.Visible = false;
                if (!string.IsNullOrEmpty(companyName))
                {
                    p_login_company.Visible = true;
                    // Spaces are removed from the stored name, and an empty result falls back to
                    // the login name.
                    string cname = BLL.Company.Account.GetCompanyNameByUsername(companyName).Replace(" ","");
                    l_companyname.Text = "你好," + (string.IsNullOrEmpty(cname) ? companyName : cname);
                }
                else if (!string.IsNullOrEmpty(personName))
                {
                    p_login_person.Visible = true;
                    string rname = BLL.Person.Account.GetRealnameByUsername(personName).Replace(" ", "");
                    l_personname.Text = "你好," + (string.IsNullOrEmpty(rname) ? personName : rname);
                }
            }
        }
    }
}
