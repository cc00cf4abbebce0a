namespace BrivaNor.lietou_Person
{
    public partial class Layer_congye
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
