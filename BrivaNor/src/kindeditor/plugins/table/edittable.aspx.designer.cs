namespace BrivaNor.kindeditor.plugins.table
{
    public partial class edittable
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
