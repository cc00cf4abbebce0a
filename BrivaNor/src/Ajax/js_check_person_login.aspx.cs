/*
 * Reports whether the current visitor is logged in as a person account. It writes only 1 or 0 and
 * then ends the response, so no page markup follows.
 */
using System;
using System.Web;
using BrivaNor.BLL.Person;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Ajax
{
    public partial class js_check_person_login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.ClearContent();
            if (BrivaNor.BLL.Person.Account.IsLogin())
            {
                Response.Write("1");
            }
            else
            {
                Response.Write("0");
            }

            Response.End();
        }
    }
}
