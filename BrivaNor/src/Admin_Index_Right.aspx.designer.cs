namespace BrivaNor
{
    public partial class Admin_Admin_Index_Right
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
