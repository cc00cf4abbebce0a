namespace BrivaNor.M.Person.Profile
{
    public partial class Default
    {
        protected global::UC_EditProfile UC_EditProfile1;
    }
}
