/*
 * Gate run on the mobile resume page's first load. A signed-in company account stays on the page,
 * and a signed-in person is sent to /m/person/willjob. Anyone else goes to the mobile login page,
 * carrying the referring page as returnurl when there is one.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M
{
    public partial class MyResume : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bool p_isLogin = BLL.Person.Account.IsLogin();
                bool c_isLogin = BLL.Company.Account.IsLogin();
                // The company check comes first, so a session signed in as both stays on this
                // page.
                if (c_isLogin)
                {

                }
                else if (p_isLogin)
                {
                    Response.Redirect("/m/person/willjob");
                }
                else
                {
                    if (Request.UrlReferrer != null)
                    {
                        // EscapeDataString keeps the referrer's own ? and & from splitting the
                        // login query. Login decodes the text after "returnurl=" back to the
                        // address.
                        Response.Redirect("/m/login.aspx?returnurl=" + Uri.EscapeDataString(Request.UrlReferrer.ToString()));
                    }
                    else
                    {
                        Response.Redirect("/m/login.aspx");
                    }
                    
                }
            }
        }
    }
}
