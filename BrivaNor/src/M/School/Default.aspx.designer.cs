namespace BrivaNor.M.School
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Repeater rp_logos;

        protected global::System.Web.UI.WebControls.Repeater rp_news;

        protected global::System.Web.UI.WebControls.Repeater rp_students;
    }
}
