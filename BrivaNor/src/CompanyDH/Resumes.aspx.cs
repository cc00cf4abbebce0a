/*
 * Four résumé listing pages that differ only in the list type, list title and navigation highlight
 * they set. Every request marks the current top-level and sub-navigation items. On the first
 * request the VIP, Recommand and PartTime pages load either the rich or the simple list user
 * control, chosen by the "view" query value, set its ListType and ListTitle, and add it to
 * PlaceHolder_List. Picture instead configures a water list control that is declared directly on
 * the page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.Model.Dictionary.Enums;
namespace BrivaNor.CompanyDH
{
    public class VIP : System.Web.UI.Page
    {
        public string JobsLinksHtml = "";
        protected BrivaNor.UC.Common.Nav Nav1;
        protected BrivaNor.CompanyDH.UC.SubNav SubNav1;
        protected BrivaNor.CompanyDH.UC.Filter Filter1;
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder_List;

        /// <summary>
        /// Navigation items are set on every request, postbacks included, but the list control is
        /// created only on the first request; on a postback PlaceHolder_List receives no list.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.Expert;
            SubNav1.CurrentNavItem = UC.NavItem.VIPPerson;

            if (!IsPostBack)
            {
                // Only the exact value "rich" selects the rich list; a missing, empty or
                // differently cased value falls through to the simple list.
                if (Request.QueryString["view"] != null && Request.QueryString["view"] == "rich")
                {
                    // LoadControl builds the user control from its .ascx path, and the cast
                    // succeeds only if that file's class is Resumes_Rich_list; otherwise an
                    // InvalidCastException is thrown.
                    BrivaNor.CompanyDH.UC.Resumes_Rich_list resume_rich_list = (BrivaNor.CompanyDH.UC.Resumes_Rich_list)this.Page.LoadControl("~/CompanyDH/UC/Resumes_Rich_list.ascx");
                    // VIPList is what sets this page apart from Recommand and PartTime, which run
                    // the same code with their own list type and title.
                    resume_rich_list.ListType = BrivaNor.Model.Person.Resume.Enums.ResumeListType.VIPList;
                    resume_rich_list.ListTitle = "推荐人才";
                    // ListType and ListTitle are assigned before the control joins the
                    // placeholder, so both are in place when the added control catches up with the
                    // page lifecycle.
                    PlaceHolder_List.Controls.Add(resume_rich_list);
                }
                else
                {
                    BrivaNor.CompanyDH.UC.Resumes_Simple_list resume_simple_list = (BrivaNor.CompanyDH.UC.Resumes_Simple_list)this.Page.LoadControl("~/CompanyDH/UC/Resumes_Simple_list.ascx");
                    resume_simple_list.ListType = BrivaNor.Model.Person.Resume.Enums.ResumeListType.VIPList;
                    resume_simple_list.ListTitle = "推荐人才";
                    PlaceHolder_List.Controls.Add(resume_simple_list);
                }
            }
        }
    }

    /// <summary>
    /// Same flow as VIP, but it highlights the FindPerson top item and requests the Recommand list
    /// type.
    /// </summary>
    public class Recommand : System.Web.UI.Page
    {
        public string JobsLinksHtml = "";
        protected BrivaNor.UC.Common.Nav Nav1;
        protected BrivaNor.CompanyDH.UC.SubNav SubNav1;
        protected BrivaNor.CompanyDH.UC.Filter Filter1;
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder_List;
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.FindPerson;
            SubNav1.CurrentNavItem = UC.NavItem.Recommand;

            if (!IsPostBack)
            {
                if (Request.QueryString["view"] != null && Request.QueryString["view"] == "rich")
                {
                    BrivaNor.CompanyDH.UC.Resumes_Rich_list resume_rich_list = (BrivaNor.CompanyDH.UC.Resumes_Rich_list)this.Page.LoadControl("~/CompanyDH/UC/Resumes_Rich_list.ascx");
                    resume_rich_list.ListType = BrivaNor.Model.Person.Resume.Enums.ResumeListType.Recommand;
                    resume_rich_list.ListTitle = "推荐简历";
                    PlaceHolder_List.Controls.Add(resume_rich_list);
                }
                else
                {
                    BrivaNor.CompanyDH.UC.Resumes_Simple_list resume_simple_list = (BrivaNor.CompanyDH.UC.Resumes_Simple_list)this.Page.LoadControl("~/CompanyDH/UC/Resumes_Simple_list.ascx");
                    resume_simple_list.ListType = BrivaNor.Model.Person.Resume.Enums.ResumeListType.Recommand;
                    resume_simple_list.ListTitle = "推荐简历";
                    PlaceHolder_List.Controls.Add(resume_simple_list);
                }
            }
        }
    }

    /// <summary>
    /// Same flow again, using the PartList type and the PartTime sub-navigation item.
    /// </summary>
    public class PartTime : System.Web.UI.Page
    {
        public string JobsLinksHtml = "";
        protected BrivaNor.UC.Common.Nav Nav1;
        protected BrivaNor.CompanyDH.UC.SubNav SubNav1;
        protected BrivaNor.CompanyDH.UC.Filter Filter1;
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder_List;
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.FindPerson;
            SubNav1.CurrentNavItem = UC.NavItem.PartTime;

            if (!IsPostBack)
            {
                if (Request.QueryString["view"] != null && Request.QueryString["view"] == "rich")
                {
                    BrivaNor.CompanyDH.UC.Resumes_Rich_list resume_rich_list = (BrivaNor.CompanyDH.UC.Resumes_Rich_list)this.Page.LoadControl("~/CompanyDH/UC/Resumes_Rich_list.ascx");
                    resume_rich_list.ListType = BrivaNor.Model.Person.Resume.Enums.ResumeListType.PartList;
                    resume_rich_list.ListTitle = "兼职简历";
                    PlaceHolder_List.Controls.Add(resume_rich_list);
                }
                else
                {
                    BrivaNor.CompanyDH.UC.Resumes_Simple_list resume_simple_list = (BrivaNor.CompanyDH.UC.Resumes_Simple_list)this.Page.LoadControl("~/CompanyDH/UC/Resumes_Simple_list.ascx");
                    resume_simple_list.ListType = BrivaNor.Model.Person.Resume.Enums.ResumeListType.PartList;
                    resume_simple_list.ListTitle = "兼职简历";
                    PlaceHolder_List.Controls.Add(resume_simple_list);
                }
            }
        }
    }

    /// <summary>
    /// Unlike the other three pages, the list control here already exists on the page rather than
    /// being loaded, so only its ListType and ListTitle are set, and only on the first request.
    /// </summary>
    public class Picture : System.Web.UI.Page
    {
        public string JobsLinksHtml = "";
        protected BrivaNor.UC.Common.Nav Nav1;
        protected BrivaNor.CompanyDH.UC.SubNav SubNav1;
        protected BrivaNor.CompanyDH.UC.Filter Filter1;
        protected BrivaNor.CompanyDH.UC.Resumes_Water_list Resumes_Water_list1;
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.FindPerson;
            SubNav1.CurrentNavItem = UC.NavItem.Picture;
            if (!IsPostBack)
            {
                Resumes_Water_list1.ListType = BrivaNor.Model.Person.Resume.Enums.ResumeListType.PhotoList;
                Resumes_Water_list1.ListTitle = "图片人才";   
            }
        }
    }
}
