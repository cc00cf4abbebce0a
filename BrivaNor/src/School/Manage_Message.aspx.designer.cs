namespace BrivaNor.School
{
    public partial class Manage_Message
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
    }
}
