namespace BrivaNor.Person
{
    public partial class FlashFlv
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected ascx_PageFooter PageFooter;
    }
}
