/*
 * Shows the configured registration agreement text as HTML paragraphs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace BrivaNor.School.Account
{
    public partial class RegistrationProtocol : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {               
                // Double line breaks collapse to one first, so "a\r\n\r\nb" becomes
                // "<p>a</p><p>b</p>" with no empty paragraph between.
                l_RegisterReadMe.Text = "<p>" + BLL.School.Config.RegisterReadMe.Replace("\r\n\r\n", "\r\n").Replace("\r\n", "</p><p>") + "</p>";
            }
        }
    }
}
