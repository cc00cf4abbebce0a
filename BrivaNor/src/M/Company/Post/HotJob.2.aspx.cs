/*
 * Shows the company's post list filtered to posts flagged as hot jobs. After the login check, the
 * first request gives UC_PostList1 a new search key with IsHotJob set, and postbacks leave the
 * control's key untouched.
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
    public class HotJob : Class1
    {
        protected UC_PostList UC_PostList1;

        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin4Mobile();
            if (!Page.IsPostBack)
            {
                UC_PostList1.SearchKey = new BrivaNor.Model.Company.Post.Model.PostSearchKey4CompanyEdit();
                UC_PostList1.SearchKey.IsHotJob = true;
            }
        }
    }
}
