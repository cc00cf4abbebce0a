namespace BrivaNor.Person.Register
{
    public partial class Education
    {
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::BrivaNor.Person.Profile.UC_EducationHistory UC_EducationHistory1;
        protected global::System.Web.UI.WebControls.ImageButton btn_save;
    }
}
