namespace BrivaNor.M.Company.Post
{
    public partial class Stop
    {
        protected global::BrivaNor.M.Company.Post.UC_PostList UC_PostList1;
    }
}
