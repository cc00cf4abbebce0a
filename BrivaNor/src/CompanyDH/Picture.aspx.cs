/*
 * Shows photo resumes of type BigPhotoResume through the Resumes_Water_list1 control declared on
 * the page. Every request marks the FindPerson and Picture navigation items. Only the first
 * request sets the control's list type and title; postbacks do not set them again.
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
    public class Picture : System.Web.UI.Page
    {

        public string JobsLinksHtml = "";

        protected BrivaNor.UC.Common.Nav Nav1;
        protected UC.SubNav SubNav1;
        protected UC.Filter Filter1;
        protected UC.Resumes_Water_list Resumes_Water_list1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.FindPerson;
            SubNav1.CurrentNavItem = UC.NavItem.Picture;
            if (!IsPostBack)
            {
                // The declared control already exists when Page_Load runs, so only its two
                // properties are set here.
                Resumes_Water_list1.ListType = ResumeListType.BigPhotoResume;
                Resumes_Water_list1.ListTitle = "图片人才";
            }
        }
    }
}
