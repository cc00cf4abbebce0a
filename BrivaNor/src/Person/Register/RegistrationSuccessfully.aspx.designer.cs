namespace BrivaNor.Person.Register
{
    public partial class CreateAccountSuccessfully
    {
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
    }
}
