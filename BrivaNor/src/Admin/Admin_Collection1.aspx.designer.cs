namespace BrivaNor.Admin
{
    public partial class Admin_Collection1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl manage;

        protected global::System.Web.UI.WebControls.Repeater RP1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bate;

        protected global::System.Web.UI.WebControls.TextBox BateHTML;
    }
}
