/*
 * Mobile list of posts currently being published. On first load it checks login and gives
 * UC_PostList a new search key with InPublishing set to true.
 */
using System;

namespace BrivaNor.M.Company.Post
{
    public class Publishing : Class1
    {
        protected UC_PostList UC_PostList1;

        protected void Page_Load(object sender, EventArgs e)
        {
            //获取会员登录状态
            BLL.Company.Account.CheckLogin4Mobile();

            if (!Page.IsPostBack)
            {
                UC_PostList1.SearchKey = new Model.Company.Post.Model.PostSearchKey4CompanyEdit();
                UC_PostList1.SearchKey.InPublishing = true;
            }
        }
    }
}
