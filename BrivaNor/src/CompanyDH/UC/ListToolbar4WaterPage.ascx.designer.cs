namespace BrivaNor.CompanyDH.UC
{
    public partial class ListToolbar4WaterPage
    {
        protected global::System.Web.UI.WebControls.Repeater rp_OrderBy;
    }
}
