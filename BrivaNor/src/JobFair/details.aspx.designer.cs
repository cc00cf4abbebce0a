namespace BrivaNor.JobFair
{
    public partial class Details
    {
        protected global::BrivaNor.UC.Common.Nav Nav1;
        protected global::BrivaNor.JobFair.UC.SubNav SubNav2;
        protected global::System.Web.UI.WebControls.Image TopImage;
        protected global::System.Web.UI.WebControls.HyperLink link_download;
        protected global::System.Web.UI.WebControls.HyperLink link_map;
        protected global::System.Web.UI.WebControls.HyperLink link_company;
        protected global::System.Web.UI.WebControls.Label l_Title;
        protected global::System.Web.UI.WebControls.Label l_introduce;
        protected global::System.Web.UI.WebControls.Label l_Title2;
        protected global::System.Web.UI.WebControls.TextBox t_CompanyName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::System.Web.UI.WebControls.TextBox t_ContactPerson;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox t_Contact;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox t_PostName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.ImageButton btn_apply;
        protected global::System.Web.UI.WebControls.Repeater rp_jobfairs;
        protected global::BrivaNor.News.UC.TopNews TopNews1;
    }
}
