/*
 * Confirmation page reached from the Education step once a profile with a real name and an
 * education history exist. Page_Load is empty, so only the markup renders.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.Person.Register
{
    public class CreateResumeSuccessfully : System.Web.UI.Page
    {
        protected UC.Common.Nav Nav2;
        protected UC.Common.HotPosts HotPosts1;
        #region page event
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
