namespace BrivaNor.Hunter.UC
{
    public partial class GroupItem
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater_posts;
    }
}
