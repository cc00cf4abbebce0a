namespace BrivaNor.Person
{
    public partial class sendypapp_manage_No
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected ascx_PageFooter PageFooter;
    }
}
