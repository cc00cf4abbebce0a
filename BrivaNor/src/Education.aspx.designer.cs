namespace BrivaNor
{
    public partial class Education
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater eduRP;
    }
}
