namespace BrivaNor.M.Person.Profile
{
    public partial class EducationHistory
    {
        protected global::UC_EducationHistory UC_EducationHistory1;
    }
}
