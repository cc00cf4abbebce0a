/*
 * Profile page where every request must pass Account.CheckLogin, and the first, non-postback load
 * reads the current user's username.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Person;
using BrivaNor.UC.Common;
using BrivaNor.UC.Ctrls;
using BrivaNor.BLL.AD;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.Model.Dictionary;
using BrivaNor.Model.Dictionary.Enums;
using System.Web.SessionState;
using CsbFusion;

namespace BrivaNor.Person.Profile
{
    using Account = BrivaNor.BLL.Person.Account;
    public class exchange : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs before the postback test, so postbacks are checked too.
            Account.CheckLogin();
            if (!this.Page.IsPostBack)
            {
                string username = Account.GetCurrentUserUsername();
            }
        }
        
    }
}
