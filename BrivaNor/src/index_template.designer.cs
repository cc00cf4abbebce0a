namespace BrivaNor
{
    public partial class index_template
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
