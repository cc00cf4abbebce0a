namespace BrivaNor.Hunter
{
    public partial class Post
    {
        protected global::BrivaNor.UC.Common.TopBar TopBar1;
        protected global::BrivaNor.UC.Common.Nav Nav;
        protected global::BrivaNor.Hunter.UC.SubNav SubNav;
        protected global::System.Web.UI.WebControls.Repeater show;
        protected global::System.Web.UI.WebControls.Repeater Repeater_posts;
        protected global::BrivaNor.Hunter.UC.HunterLinks HunterLinks1;
    }
}
