namespace BrivaNor.Person.Profile
{
    public partial class EducationHistory
    {
        protected global::BrivaNor.Person.Profile.UC_EducationHistory UC_EducationHistory1;
    }
}
