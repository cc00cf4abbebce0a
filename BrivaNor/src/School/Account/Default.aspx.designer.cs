namespace BrivaNor.School.Account
{
    public partial class Default
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected LeftMenu LeftMenu1;
    }
}
