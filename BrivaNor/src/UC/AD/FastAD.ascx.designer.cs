namespace BrivaNor.UC.AD
{
    public partial class FastAD
    {
        protected global::System.Web.UI.WebControls.Repeater rp_ads;
    }
}
