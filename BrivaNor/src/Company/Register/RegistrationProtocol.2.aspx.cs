/*
 * Shows the registration agreement text from configuration as HTML paragraphs, built on the first
 * load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;

namespace BrivaNor.Company.Register
{
    public partial class RegistrationProtocol : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Double line breaks are collapsed first, so "A\r\n\r\nB\r\nC" becomes
            // "<p>A</p><p>B</p><p>C</p>" without an empty paragraph.
            if (!IsPostBack)
            {
                //把换行符换成段落标签
                l_RegisterReadMe.Text = "<p>" + BLL.Company.Config.RegisterReadMe.Replace("\r\n\r\n", "\r\n").Replace("\r\n", "</p><p>") + "</p>";
            }
        }
    }
}
