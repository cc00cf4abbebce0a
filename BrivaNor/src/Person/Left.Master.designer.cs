namespace BrivaNor.Person
{
    public partial class Master
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder TitleContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadSubContent;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::BrivaNor.UC.Common.TopBar TopBar1;
        protected global::BrivaNor.UC.Common.Top Top1;
        protected global::BrivaNor.UC.Common.Nav Nav1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Top;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Crumb;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Crumbs;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainTitle;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Footer;
        protected global::BrivaNor.UC.Common.Footer Footer1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder FooterSubContent;
    }
}
