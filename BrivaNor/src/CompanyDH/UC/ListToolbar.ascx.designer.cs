namespace BrivaNor.CompanyDH.UC
{
    public partial class ListToolbar
    {
        protected global::System.Web.UI.WebControls.Repeater rp_OrderBy;
    }
}
