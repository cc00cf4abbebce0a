namespace BrivaNor.Admin.Company
{
    public partial class GuestBook
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Repeater ManageGuest;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pading;

        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
