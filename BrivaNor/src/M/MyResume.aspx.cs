/*
 * Lets only signed-in companies stay on this page. A signed-in job seeker is sent to
 * /m/person/willjob. A visitor signed in as neither goes to the mobile login, with the referring
 * URL appended as returnurl when there is one.
 */
using System;

namespace BrivaNor.M
{
    public class MyResume : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                var is_person_login = BLL.Person.Account.IsLogin();

                if (!BLL.Company.Account.IsLogin())
                {
                    if (is_person_login)
                    {
                        Response.Redirect("/m/person/willjob");
                        return;
                    }

                    if (Request.UrlReferrer != null)
                        Response.Redirect("/m/login.aspx?returnurl=" + Uri.EscapeDataString(Request.UrlReferrer.ToString()));
                    else
                        Response.Redirect("/m/login.aspx");
                }
            }
        }
    }
}
