namespace BrivaNor.M.PersonHome
{
    public partial class PreviewResume
    {
        protected global::System.Web.UI.WebControls.Repeater RB1;
        protected global::System.Web.UI.WebControls.Repeater qzyx;
        protected global::System.Web.UI.WebControls.Repeater lxfsRP;
    }
}
