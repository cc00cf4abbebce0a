/*
 * Fills _tb from Person.YearTb(), but only after Warrant() passes. Otherwise it shows a message
 * and navigates away. It takes no query parameters and has no search button.
 */
using System;
using System.Data.SqlClient;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralraTia
{
    public class PersonYear : System.Web.UI.Page
    {
        public string _tb;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected daohang dh;
        protected Footer Footer;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CsbFusion.Class1.Warrant() == false)
            {
                CsbFusion.Class1 ss = new CsbFusion.Class1();
                // The return after the redirect script leaves _tb null.
                ss.JsWindowsandGo("该功能为限制功能，请授权后再使用。", "http://www.privaza.com");
                return;
            }
            _tb = CsbFusion.Person.YearTb();
        }
    }
}
