/*
 * A user control whose load handler is empty, so it adds no behavior.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace BrivaNor.Company.Money {
    public class Menu : System.Web.UI.UserControl {
        protected void Page_Load(object sender, EventArgs e) {

        }
    }
}
