/*
 * Signs the user out through Account.SignOut, then redirects to the login page, ending the
 * response so nothing else on this page runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BrivaNor.Code;
using BrivaNor.BLL.Person;
using BrivaNor.Model;

namespace BrivaNor
{
    public partial class Person_Login_Out : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.SignOut();
            Response.Redirect("~/Login.aspx", true);
          
        }
    }
}
