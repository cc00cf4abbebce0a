/*
 * On first load, shows the registration agreement text from Config.RegisterReadMe as HTML
 * paragraphs.
 */
using System;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.CommonFunction.WebPage;
using System.Data.SqlClient;

namespace BrivaNor.Company.Register
{
    public partial class RegistrationProtocol : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // Blank lines are collapsed first, then each remaining line break becomes a
                // paragraph boundary: "a\r\n\r\nb" becomes "a\r\nb" and then "<p>a</p><p>b</p>".
                string the_html = "<p>" + BLL.Company.Config.RegisterReadMe.Replace("\r\n\r\n", "\r\n").Replace("\r\n", "</p><p>") + "</p>";
                l_RegisterReadMe.Text = the_html;
            }
        }
    }
}
