/*
 * Code-behind whose Page_Load takes no action on first load or on postback, so nothing is set up
 * from code.
 */
using BrivaNor.BLL.Person;
using BrivaNor.Model.Person;
using System;

namespace BrivaNor.Person.Register
{
    public partial class CreateResumeSuccessfully : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }
    }
}
