/*
 * Lists part-time resumes for company users. Every request marks the FindPerson and PartTime
 * navigation items. On the first request, the view query value picks which list control goes into
 * PlaceHolder_List. Either control gets the PartTime list type and the same title.
 */
using System;
using System.Web.UI.WebControls;

using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.Model.Dictionary.Model;
using BrivaNor.Model.Person.Resume.Model;

using BrivaNor.BLL.Dictionary;
using BrivaNor.BLL.Person;

using System.Web.UI;

using LitJson;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Code;
using BrivaNor.BLL;
using BrivaNor.BLL.Company;
using System.Data.SqlClient;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model;


namespace BrivaNor.CompanyDH
{
    public class PartTime : System.Web.UI.Page
    {
        public string JobsLinksHtml = "";

        protected BrivaNor.UC.Common.Nav Nav1;
        protected UC.SubNav SubNav1;
        protected UC.Filter Filter1;
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder_List;

        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.FindPerson;
            SubNav1.CurrentNavItem = UC.NavItem.PartTime;
            if (!IsPostBack)
            {
                // Only the exact, case-sensitive value "rich" selects the rich list. ?view=rich
                // loads the rich control, while ?view=Rich, any other value or no view parameter
                // falls back to the simple one. The control is added only on the first request, so
                // postbacks render without it.
                if (Request.QueryString["view"] != null && Request.QueryString["view"] == "rich")
                {
                    UC.Resumes_Rich_list rt = (UC.Resumes_Rich_list)this.Page.LoadControl("~/CompanyDH/UC/Resumes_Rich_list.ascx");
                    rt.ListType = ResumeListType.PartTime;
                    rt.ListTitle = "兼职简历";
                    PlaceHolder_List.Controls.Add(rt);
                }
                else {
                    UC.Resumes_Simple_list ht = (UC.Resumes_Simple_list)this.Page.LoadControl("~/CompanyDH/UC/Resumes_Simple_list.ascx");
                    ht.ListType = ResumeListType.PartTime;
                    ht.ListTitle = "兼职简历";
                    PlaceHolder_List.Controls.Add(ht);
                }

                
            }
        }
    }
}
