namespace BrivaNor.M.Jobfair
{
    public partial class Details
    {
        protected global::System.Web.UI.WebControls.Image TopImage;
        protected global::System.Web.UI.WebControls.Label l_Title;
        protected global::System.Web.UI.WebControls.Label l_introduce;
        protected global::System.Web.UI.WebControls.HyperLink link_download;
        protected global::System.Web.UI.WebControls.HyperLink link_map;
        protected global::System.Web.UI.WebControls.HyperLink link_company;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label l_Title2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator14;
        protected global::System.Web.UI.WebControls.TextBox t_CompanyName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.TextBox t_ContactPerson;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.TextBox t_Contact;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.TextBox t_PostName;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Button btn_save;
    }
}
