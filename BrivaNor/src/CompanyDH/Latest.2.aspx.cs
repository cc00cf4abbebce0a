/*
 * On a first request, loads the simple resume list control at run time and places it on the page
 * under a fixed title.
 */
using System;

namespace BrivaNor.CompanyDH
{
    public partial class Latest : System.Web.UI.Page
    {
        public string JobsLinksHtml = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (!IsPostBack)
            {
                UC.Resumes_Simple_list ctrl = (UC.Resumes_Simple_list)this.Page.LoadControl("~/CompanyDH/UC/Resumes_Simple_list.ascx");
                ctrl.ListType = Model.Person.Resume.Enums.ResumeListType.求职状态_我要工作;
                ctrl.ListTitle = "最新求职";
                // The properties are set before this Add because adding a control during Page_Load
                // runs its own Load, which binds the list using ListType.
                PlaceHolder_List.Controls.Add(ctrl);
            }
        }
    }
}
