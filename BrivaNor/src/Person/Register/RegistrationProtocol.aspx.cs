/*
 * Shows the registration agreement text from Config.RegisterReadMe as HTML paragraphs.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Person;

namespace BrivaNor.Person.Register
{
    public class RegistrationProtocol : System.Web.UI.Page
    {
        protected UC.Common.Nav Nav2;
        protected UC.Common.HotPosts HotPosts1;
        protected Label l_RegisterReadMe;
        #region page event
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Double line breaks are collapsed first, then each remaining CRLF closes one
                // paragraph and opens the next. For example, "A\r\n\r\nB" becomes
                // "<p>A</p><p>B</p>".
                l_RegisterReadMe.Text = "<p>" + BrivaNor.BLL.Person.Config.RegisterReadMe.Replace("\r\n\r\n", "\r\n").Replace("\r\n", "</p><p>") + "</p>";
            }
        }
        #endregion
    }
}
