namespace BrivaNor.M.MasterPage
{
    public partial class Site
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Title;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder TitleContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder SEOContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadSubContent;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PageHead;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PageTop;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder BackUrl;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PageTopTitle;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PageTopWithLogo;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PageTopWithLogo_RightLinks;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Top;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Footer;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Crumb;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Crumbs;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder FooterSubContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ShareLinks;
    }
}
