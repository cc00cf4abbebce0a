namespace BrivaNor.CompanyDH
{
    public partial class Map
    {
        protected global::BrivaNor.UC.Common.Nav Nav1;
        protected global::BrivaNor.CompanyDH.UC.SubNav SubNav1;
        protected global::System.Web.UI.WebControls.Repeater rp_trade_tree;
    }
}
