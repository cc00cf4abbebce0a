namespace BrivaNor.Hunter
{
    public partial class Default
    {
        protected global::BrivaNor.UC.Common.TopBar TopBar1;

        protected global::BrivaNor.UC.Common.Nav Nav;

        protected global::BrivaNor.Hunter.UC.SubNav SubNav;

        protected global::System.Web.UI.WebControls.Repeater Repeater_latest_posts;

        protected global::System.Web.UI.WebControls.Repeater Repeater_resums;
    }
}
