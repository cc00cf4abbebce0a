/*
 * Renders the configured registration agreement as HTML paragraphs on the first request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.School;

namespace BrivaNor.School.Account
{
    public class RegistrationProtocol : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected System.Web.UI.WebControls.Label l_RegisterReadMe;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Blank-line pairs collapse first, then each line break becomes a paragraph
                // boundary; for example "A\r\n\r\nB" becomes "<p>A</p><p>B</p>". The text is not
                // HTML-encoded.
                l_RegisterReadMe.Text = "<p>"+BrivaNor.BLL.School.Config.RegisterReadMe.Replace("\r\n\r\n", "\r\n").Replace("\r\n", "</p><p>")+"</p>";
            }
        }
    }
}
