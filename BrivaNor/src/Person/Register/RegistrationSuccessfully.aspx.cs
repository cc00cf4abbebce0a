/*
 * Final sign-up page; its first load calls publicClass.KillPhoneCookie, and postbacks do nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BrivaNor.BLL.Person;
using BrivaNor.BLL.Person.Push;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Code;

namespace BrivaNor.Person.Register
{
    public partial class CreateAccountSuccessfully : System.Web.UI.Page
    {
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                publicClass.KillPhoneCookie();


            }
        }
    }
}
