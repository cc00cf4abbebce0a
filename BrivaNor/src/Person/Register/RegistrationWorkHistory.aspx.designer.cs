namespace BrivaNor.Person.Register
{
    public partial class WorkHistory
    {
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::BrivaNor.Person.Profile.UC_WorkHistory UC_WorkHistory1;
        protected global::System.Web.UI.WebControls.ImageButton btn_save;
    }
}
