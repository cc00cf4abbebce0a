namespace BrivaNor.MasterPage
{
    public partial class LP
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Title;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder SEOContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadSubContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder headADS;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder content;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Footer;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder footerFix;
        protected global::System.Web.UI.WebControls.Repeater cityList;
    }
}
