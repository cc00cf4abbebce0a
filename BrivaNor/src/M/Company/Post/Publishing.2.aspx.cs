/*
 * Lists the signed-in company's job posts that are in publishing. On first load it gives the
 * embedded post list a new search key with InPublishing set, which the control uses when it binds
 * during its own Load, after the page's.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.BLL.Company;

namespace BrivaNor.M.Company.Post
{
    /// <summary>
    /// Publishing继承Page基类
    /// </summary>
    [Serializable]
    public partial class Publishing : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin4Mobile();

            if (!Page.IsPostBack)
            {
                UC_PostList1.SearchKey = new PostSearchKey4CompanyEdit();
                UC_PostList1.SearchKey.InPublishing = true;
            }
        }
    }
}
