namespace BrivaNor.Person
{
    public partial class sendypapp_manage_AG
    {
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
    }
}
