namespace BrivaNor.Person.Register
{
    public partial class Profile
    {
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::BrivaNor.Person.Profile.UC_EditProfile UC_EditProfile1;
    }
}
