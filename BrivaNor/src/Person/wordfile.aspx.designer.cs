namespace BrivaNor.Person
{
    public partial class wordfile
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
