namespace BrivaNor.Admin.Person
{
    public partial class EditProfile
    {
        protected global::BrivaNor.Person.Profile.UC_EditProfile UC_EditProfile1;
        protected global::BrivaNor.Person.Profile.UC_EducationHistory UC_EducationHistory1;
        protected global::BrivaNor.Person.Profile.UC_WorkHistory UC_WorkHistory1;
    }
}
