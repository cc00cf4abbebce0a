namespace BrivaNor.M.Person.Profile
{
    public partial class WorkHistory
    {
        protected global::BrivaNor.M.Person.Profile.UC_WorkHistory UC_WorkHistory1;
    }
}
