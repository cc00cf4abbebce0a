/*
 * Shows the test page under the find-job navigation. On the first request, an "id" query value
 * switches the view from the test list panel to the content panel. Either way, IntLatestJobs binds
 * two side repeaters, recommended and high-salary posts, both with their company data.
 */
using System;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.UC.Common;
using BrivaNor.UC.Account;
namespace BrivaNor.PersonDH
{
public class Test : System.Web.UI.Page
{
    protected Nav Nav1;
    protected UC.SubNav SubNav1;
    protected Panel p_test_list;
    protected Panel p_test_content;
    protected UC.SearchJobs SearchJobs1;
    protected SideLogin SideLogin1;
    protected Repeater rp_post_famous;
    protected Repeater rp_post_high;

    protected void Page_Load(object sender, EventArgs e)
    {
        Nav1.CurrentNavItem = NavItem.FindJob;
        SubNav1.CurrentNavItem = UC.NavItem.Test;
        if (!IsPostBack)
        {
            // Any non-empty id switches the view, and the id value itself is not read here.
            if (!string.IsNullOrEmpty(Request.QueryString["id"])) {
                p_test_list.Visible = false;
                p_test_content.Visible = true;
            }
            IntLatestJobs();
        }
    }
    private void IntLatestJobs() { 
        // cityFrom stays null, so both searches pass the same null FromCity.
        string cityFrom = null;
        

        //热门职位
        rp_post_famous.DataSource = Posts.List4ShowWithCompany(new PostSearchKey { ListType = PostListType.推荐职位, OrderBy = PostListOrderbyType.排序, FromCity = cityFrom }, 10, 3);
        rp_post_famous.DataBind();

        //高薪职位
        rp_post_high.DataSource = Posts.List4ShowWithCompany(new PostSearchKey { ListType = PostListType.高薪职位, OrderBy = PostListOrderbyType.排序, FromCity = cityFrom }, 10, 3);
        rp_post_high.DataBind();

    }


}
}
