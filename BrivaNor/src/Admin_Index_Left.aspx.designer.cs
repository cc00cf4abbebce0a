namespace BrivaNor
{
    public partial class Admin_Admin_Index_Left
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
    }
}
