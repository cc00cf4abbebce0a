namespace BrivaNor.MasterPage
{
    public partial class Simple
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Title;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder TitleContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder SEOContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadSubContent;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PageTitle;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Nav;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Top;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Crumbs;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Crumb;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Footer;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder FooterSubContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ShareLinks;
    }
}
