namespace BrivaNor.Person.Register
{
    public partial class CreateResumeSuccessfully
    {
        protected global::BrivaNor.UC.Common.Nav Nav2;
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
    }
}
