namespace BrivaNor.School.Account
{
    public partial class RegisterSuccessfully
    {
        protected global::BrivaNor.UC.Common.Nav Nav2;
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
    }
}
