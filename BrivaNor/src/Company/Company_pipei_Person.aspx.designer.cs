namespace BrivaNor.Company
{
    public partial class pipei_Person
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected global::System.Web.UI.WebControls.Repeater Child_RP1;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected ascx_PageFooter PageFooter;
    }
}
