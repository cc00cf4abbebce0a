namespace BrivaNor.Person.Profile
{
    public partial class WorkHistory
    {
        protected global::BrivaNor.Person.Profile.UC_WorkHistory UC_WorkHistory1;
    }
}
