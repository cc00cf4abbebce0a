namespace BrivaNor.Admin.Person
{
    public partial class ResumeSearch
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
    }
}
