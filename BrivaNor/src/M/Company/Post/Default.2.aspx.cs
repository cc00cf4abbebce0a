/*
 * Shows the company's post list through the UC_PostList1 control, after Page_Load requires a
 * logged-in company account.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.M.Company.Post
{
    public class Default : Class1
    {
        protected UC_PostList UC_PostList1;

        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin4Mobile();
        }
    }
}
