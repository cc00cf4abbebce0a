namespace BrivaNor
{
    public partial class dIndex
    {
        protected global::System.Web.UI.WebControls.Repeater DataList2;
        protected global::System.Web.UI.WebControls.Repeater news;
    }
}
