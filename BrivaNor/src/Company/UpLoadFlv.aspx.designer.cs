namespace BrivaNor.Company
{
    public partial class UpLoadFlv
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
