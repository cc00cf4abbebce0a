/*
 * Job-seeker pages that mark their place in the navigation and fill lists of job posts. Post only
 * sets the main navigation. Default binds five repeaters through List4ShowWithCompany, one per
 * list type, and builds a two-level HTML block of job-category links from the JobType dictionary.
 * Urgent, HighSalary and PartTime each load the shared Post_Rich_list control with their own list
 * type and title. Test switches panels on the id query value and binds two shorter lists. All list
 * work runs only on first load.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls.WebParts; 
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using BrivaNor.BLL;
using BrivaNor.UC.Common;
using BrivaNor.Model;
using BrivaNor.BLL.Dictionary;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Dictionary.Model;
using BrivaNor.UC.AD;

namespace BrivaNor.PersonDH
{
public class Post : System.Web.UI.Page
	{
		protected BrivaNor.UC.Common.Nav Nav1;

		protected void Page_Load(object sender, EventArgs e)
		{ 
			// NavItem here is the site-wide navigation enum, separate from UC.NavItem used by the
			// sub-navigation.
			Nav1.CurrentNavItem = NavItem.FindJob;
		}
	}
}

///person首页
namespace BrivaNor.PersonDH
{
	public class Default : System.Web.UI.Page
	{
        protected BrivaNor.UC.Common.Nav Nav1;
        protected BrivaNor.PersonDH.UC.SubNav SubNav1;
        protected BrivaNor.PersonDH.UC.SearchJobs SearchJobs1;
        protected BrivaNor.UC.Account.SideLogin SideLogin1;
        protected BrivaNor.UC.AD.FastAD FastAD1;
        protected System.Web.UI.WebControls.Repeater rp_post_famous;
        protected System.Web.UI.WebControls.Repeater rp_post_latest;
        protected System.Web.UI.WebControls.Repeater rp_post_urgent;
        protected System.Web.UI.WebControls.Repeater rp_post_high;
        protected System.Web.UI.WebControls.Repeater rp_post_shixi;
        protected System.Web.UI.WebControls.Label l_JobsLinksHtml;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The main navigation and the sub-navigation are set on every request, including
            // postbacks, while data binding happens only on first load.
            Nav1.CurrentNavItem = NavItem.FindJob;
            SubNav1.CurrentNavItem = UC.NavItem.Search;
            if (!IsPostBack)
            {
                IntLatestJobs();
                string CutLinkHtml = "";

                //快速职位链接
                List<DicItem> postClass = DBDictionary.GetDicData(DictionaryType.JobType);
                // Dictionary items with PID "0" are roots, and each root's children are the items
                // whose PID equals the root's Value. Example: a root with Value "10" collects
                // every item with PID "10" into its group.
                foreach (DicItem root in postClass.Where(x => x.PID == "0").ToList())
                {
                    // Each group opens with a heading link to latest.aspx filtered by the root's
                    // value. Each pair of full-width spaces is removed from the name before it is
                    // written.
                    CutLinkHtml += "\r\n<div class=\"group\">" +
                         "\r\n<h3><i>&nbsp;</i><a target=\"_blank\" href=\"/persondh/latest.aspx?job=" + root.Value + "\">" + root.Name.ToString().Replace("　　", "") + "</a></h3>" +
                         "\r\n<div class=\"items\">";
                    // Children are found by scanning the whole list again for every root.
                    foreach (DicItem sub in postClass.Where(x => x.PID == root.Value).ToList())
                    {
                        CutLinkHtml += "<a target=\"_blank\" href=\"/persondh/latest.aspx?job=" + sub.Value + "\">" + sub.Name.ToString().Replace("　　", "") + "</a>";
                    }
                    // Closes the items div and the group div opened above, with a clearing spacer
                    // between them.
                    CutLinkHtml += "\r\n</div>" +
                         "\r\n<div class=\"clear sp\">&nbsp;</div></div>";
                }
                // A Label writes its Text as-is, so the built markup renders as links.
                l_JobsLinksHtml.Text = CutLinkHtml;
            }
        }

        /// <summary>
        /// ApplicantCity is never assigned, so every list passes a null FromCity. The latest list
        /// sets no ListType, so it uses whatever PostSearchKey holds by default. All five calls
        /// share the same two numeric arguments.
        /// </summary>
        private void IntLatestJobs()
		{ 
			string ApplicantCity = null;
			//名企职位
		 rp_post_famous.DataSource = BrivaNor.BLL.Company.Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey(){
		ListType=BrivaNor.Model.Company.Post.Enums.PostListType.PostListType_Famous,
		OrderBy=BrivaNor.Model.Company.Post.Enums.PostListOrderbyType.DateDesc,
		FromCity=ApplicantCity
		},45,3); 
		 rp_post_famous.DataBind();
			//最新职位
		 rp_post_latest.DataSource = BrivaNor.BLL.Company.Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey(){
		OrderBy=BrivaNor.Model.Company.Post.Enums.PostListOrderbyType.DateDesc,
		FromCity=ApplicantCity
		},45,3); 
		 rp_post_latest.DataBind(); 
			//紧急招聘
		 rp_post_urgent.DataSource = BrivaNor.BLL.Company.Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey(){
		ListType=BrivaNor.Model.Company.Post.Enums.PostListType.PostListType_Urgent,
		OrderBy=BrivaNor.Model.Company.Post.Enums.PostListOrderbyType.DateDesc,
		FromCity=ApplicantCity
		},45,3); 
		 rp_post_urgent.DataBind(); 
			//高薪职位
		 rp_post_high.DataSource = BrivaNor.BLL.Company.Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey(){
		ListType=BrivaNor.Model.Company.Post.Enums.PostListType.PostListType_High,
		OrderBy=BrivaNor.Model.Company.Post.Enums.PostListOrderbyType.DateDesc,
		FromCity=ApplicantCity
		},45,3); 
		 rp_post_high.DataBind(); 
			//实习兼职
		 rp_post_shixi.DataSource = BrivaNor.BLL.Company.Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey(){
		ListType=BrivaNor.Model.Company.Post.Enums.PostListType.PostListType_PartTime,
		OrderBy=BrivaNor.Model.Company.Post.Enums.PostListOrderbyType.DateDesc,
		FromCity=ApplicantCity
		},45,3); 
		 rp_post_shixi.DataBind();
		 
		}
	} 
}

namespace BrivaNor.PersonDH
{
	public class Urgent : System.Web.UI.Page
	{
		protected BrivaNor.UC.Common.Nav Nav1;
		protected BrivaNor.PersonDH.UC.SubNav SubNav1;
		protected BrivaNor.PersonDH.UC.Filter Filter1;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder_List;

		protected void Page_Load(object sender, EventArgs e)
		{
			// Unlike the other list pages, this one marks UrgentJob in the main navigation.
			Nav1.CurrentNavItem = NavItem.UrgentJob;
			SubNav1.CurrentNavItem = UC.NavItem.Urgent;
			if (!IsPostBack)
			{
				// The shared list control is loaded by path and configured before it is added, so
				// it already has its list type and title when it joins the page lifecycle.
				UC.Post_Rich_list p1 = (UC.Post_Rich_list)this.Page.LoadControl("~/PersonDH/UC/Post_Rich_list.ascx");
				p1.ListType = BrivaNor.Model.Company.Post.Enums.PostListType.PostListType_Urgent;
				p1.ListTitle = "紧急招聘";
				PlaceHolder_List.Controls.Add(p1);
			}
		}
	} 
}

namespace BrivaNor.PersonDH
{
	public class HighSalary : System.Web.UI.Page
	{
		protected BrivaNor.UC.Common.Nav Nav1;
		protected BrivaNor.PersonDH.UC.SubNav SubNav1;
		protected BrivaNor.PersonDH.UC.Filter Filter1;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder_List;

		protected void Page_Load(object sender, EventArgs e)
		{
			Nav1.CurrentNavItem = NavItem.FindJob;
			SubNav1.CurrentNavItem = UC.NavItem.HighSalary;
			if (!IsPostBack)
			{
				// Same pattern as Urgent, with the high-salary list type and title.
				UC.Post_Rich_list p1 = (UC.Post_Rich_list)this.Page.LoadControl("~/PersonDH/UC/Post_Rich_list.ascx");
				p1.ListType = BrivaNor.Model.Company.Post.Enums.PostListType.PostListType_High;
				p1.ListTitle = "高薪职位";
				PlaceHolder_List.Controls.Add(p1);
			}
		}
	} 
}

namespace BrivaNor.PersonDH
{
	public class PartTime : System.Web.UI.Page
	{
		protected BrivaNor.UC.Common.Nav Nav1;
		protected BrivaNor.PersonDH.UC.SubNav SubNav1;
		protected BrivaNor.PersonDH.UC.Filter Filter1;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder_List;

		protected void Page_Load(object sender, EventArgs e)
		{
			Nav1.CurrentNavItem = NavItem.FindJob;
			SubNav1.CurrentNavItem = UC.NavItem.PartTime;
			if (!IsPostBack)
			{
				// Same pattern as Urgent, with the part-time list type and title.
				UC.Post_Rich_list p1 = (UC.Post_Rich_list)this.Page.LoadControl("~/PersonDH/UC/Post_Rich_list.ascx");
				p1.ListType = BrivaNor.Model.Company.Post.Enums.PostListType.PostListType_PartTime;
				p1.ListTitle = "实习兼职";
				PlaceHolder_List.Controls.Add(p1);
			}
		}
	} 
}

namespace BrivaNor.PersonDH
{
	public class Test : System.Web.UI.Page
	{
		protected BrivaNor.UC.Common.Nav Nav1;
		protected BrivaNor.PersonDH.UC.SubNav SubNav1;
		protected System.Web.UI.WebControls.Panel p_test_list;
		protected System.Web.UI.WebControls.Panel p_test_content;
		protected BrivaNor.PersonDH.UC.SearchJobs SearchJobs1;
		protected BrivaNor.UC.Account.SideLogin SideLogin1;
		protected System.Web.UI.WebControls.Repeater rp_post_famous;
		protected System.Web.UI.WebControls.Repeater rp_post_high;

		protected void Page_Load(object sender, EventArgs e)
		{
			Nav1.CurrentNavItem = NavItem.FindJob;
			SubNav1.CurrentNavItem = UC.NavItem.Test;
			if (!IsPostBack)
			{
				// Any non-empty id shows the content panel in place of the list panel. Without an
				// id, both panels keep the visibility set in the markup.
				if (!string.IsNullOrEmpty(Request.QueryString["id"]))
				{
					p_test_list.Visible = false;
					p_test_content.Visible = true;
				}
				// Both side lists are bound whether or not an id is present.
				IntLatestJobs();
			}
		}
		private void IntLatestJobs()
		{
			string ApplicantCity = null;
			//名企职位
		 rp_post_famous.DataSource = BrivaNor.BLL.Company.Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey(){
		ListType=BrivaNor.Model.Company.Post.Enums.PostListType.PostListType_Famous,
		OrderBy=BrivaNor.Model.Company.Post.Enums.PostListOrderbyType.DateDesc,
		FromCity=ApplicantCity
		},10,3); 
		 rp_post_famous.DataBind(); 
			//高薪职位
		 rp_post_high.DataSource = BrivaNor.BLL.Company.Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey(){
		ListType=BrivaNor.Model.Company.Post.Enums.PostListType.PostListType_High,
		OrderBy=BrivaNor.Model.Company.Post.Enums.PostListOrderbyType.DateDesc,
		FromCity=ApplicantCity
		},10,3); 
		 rp_post_high.DataBind(); 
		}
	} 
}
