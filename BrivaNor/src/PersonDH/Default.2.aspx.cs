/*
 * Builds the job-seeker home page, and does all of its work only on the first load. IntLatestJobs
 * fills five repeaters from Posts.List4ShowWithCompany: the elite, latest, urgent, high-paying and
 * intern lists, each ordered by latest and each given the same 45 and 3 arguments. Page_Load then
 * reads the JobType dictionary as a two-level tree. Entries whose PID is "0" become group
 * headings, and entries whose PID equals a heading's Value become links under that heading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.Dictionary;
using BrivaNor.Model.Dictionary.Model;
using System.Data;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.BLL.Dictionary;
using BrivaNor.BLL.CommonFunction.Cache;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.PersonDH.UC;

namespace BrivaNor.PersonDH
{
    public class Default : System.Web.UI.Page
    {
        protected BrivaNor.PersonDH.UC.SearchJobs SearchJobs1;
        protected BrivaNor.UC.Account.SideLogin SideLogin1;
        protected BrivaNor.UC.AD.FastAD FastAD1;
        protected Repeater rp_post_famous;
        protected Repeater rp_post_latest;
        protected Repeater rp_post_urgent;
        protected Repeater rp_post_high;
        protected Repeater rp_post_shixi;
        protected Label l_JobsLinksHtml;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip both the post lists and the category HTML.
            if (!Page.IsPostBack)
            {
                IntLatestJobs();
                string tmp = "";
                // The dictionary comes back as one flat list, and PID ties a child to its parent's
                // Value.
                List<DicItem> bigCatDataList = DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.JobType);
                foreach (DicItem root in bigCatDataList.Where(x => x.PID == "0").ToList())
                {
                    // Each top-level category opens a group div, and its heading links to
                    // latest.aspx filtered by that category's Value. Any run of two full-width
                    // spaces is removed from the displayed name.
                    tmp += @"
<div class=""group group-on"">
<h3><i>&nbsp;</i><a target=""_blank"" href=""/persondh/latest.aspx?job=" + root.Value + "\">" + root.Name.ToString().Replace("　　", "") + @"</a></h3>
<div class=""items"">";
                    // Only direct children of the root are listed here, so an entry nested one
                    // level deeper shows under no heading.
                    foreach (DicItem item in bigCatDataList.Where(x => x.PID == root.Value).ToList())
                    {
                        tmp += "<a target=\"_blank\" href=\"/persondh/latest.aspx?job=" + item.Value + "\">" + item.Name.ToString().Replace("　　", "") + "</a>";
                    }
                    // Closes the items div and the group div opened above; a root with no children
                    // still gets an empty items block.
                    tmp += @"
</div>
<div class=""clear sp"">&nbsp;</div></div>";
                }
                // The label emits its Text as markup, so the built string renders as HTML.
                l_JobsLinksHtml.Text = tmp;
            }
        }
        private void IntLatestJobs()
        {
            // cityvalue stays null, so every list is requested without a city filter.
            string cityvalue = null;
            rp_post_famous.DataSource = Posts.List4ShowWithCompany(new PostSearchKey { ListType = Model.Company.Post.Enums.PostListType.Elite, FromCity = cityvalue, OrderBy = PostListOrderbyType.Latest }, 45, 3);
            rp_post_famous.DataBind();
            // The latest list sets no ListType; only ListType differs between the five calls.
            rp_post_latest.DataSource = Posts.List4ShowWithCompany(new PostSearchKey { OrderBy = PostListOrderbyType.Latest, FromCity = cityvalue }, 45, 3);
            rp_post_latest.DataBind();
            rp_post_urgent.DataSource = Posts.List4ShowWithCompany(new PostSearchKey { ListType = Model.Company.Post.Enums.PostListType.Urgent, OrderBy = PostListOrderbyType.Latest, FromCity = cityvalue }, 45, 3);
            rp_post_urgent.DataBind();
            rp_post_high.DataSource = Posts.List4ShowWithCompany(new PostSearchKey { ListType = Model.Company.Post.Enums.PostListType.Highpaying, OrderBy = PostListOrderbyType.Latest, FromCity = cityvalue }, 45, 3);
            rp_post_high.DataBind();
            rp_post_shixi.DataSource = Posts.List4ShowWithCompany(new PostSearchKey { ListType = Model.Company.Post.Enums.PostListType.Intern, OrderBy = PostListOrderbyType.Latest, FromCity = cityvalue }, 45, 3);
            rp_post_shixi.DataBind();

        }
    }
}
