namespace BrivaNor
{
    public partial class Admin_Advertise_PreviewZone
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
