namespace BrivaNor.M.Person.Profile
{
    public partial class EducationHistory
    {
        protected global::BrivaNor.M.Person.Profile.UC_EducationHistory UC_EducationHistory1;
    }
}
