namespace BrivaNor.Admin
{
    public partial class indexservicePage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater Manage_discuss;
    }
}
