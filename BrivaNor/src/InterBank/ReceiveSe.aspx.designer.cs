namespace BrivaNor.InterBank
{
    public partial class ReceiveSe
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
