/*
 * Shows the registration agreement text from the person config as HTML paragraphs on the first
 * load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BrivaNor.BLL.Person;

namespace BrivaNor.Person.Register
{
    public partial class RegistrationProtocol : System.Web.UI.Page
    {
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Double line breaks collapse to one, and each remaining break becomes a paragraph
                // boundary: "A\r\n\r\nB" gives "<p>A</p><p>B</p>". The Label renders the result as
                // markup.
                l_RegisterReadMe.Text = "<p>" + BrivaNor.BLL.Person.Config.RegisterReadMe.Replace("\r\n\r\n", "\r\n").Replace("\r\n", "</p><p>") + "</p>";
            }
        }
    }
}
