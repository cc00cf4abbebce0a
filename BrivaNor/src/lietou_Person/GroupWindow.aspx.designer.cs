namespace BrivaNor.lietou_Person
{
    public partial class GroupWindow
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Repeater colleagues;
    }
}
