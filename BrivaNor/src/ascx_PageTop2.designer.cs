namespace BrivaNor
{
    public partial class ascx_PageTop2
    {
        protected global::System.Web.UI.WebControls.Repeater banner_ad;
        protected global::System.Web.UI.WebControls.Repeater From_RP;
    }
}
