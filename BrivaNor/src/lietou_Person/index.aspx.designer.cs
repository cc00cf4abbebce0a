namespace BrivaNor.lietou_Person
{
    public partial class index
    {
        protected global::System.Web.UI.WebControls.Repeater ypJob;
        protected global::System.Web.UI.WebControls.Repeater wtList;
    }
}
