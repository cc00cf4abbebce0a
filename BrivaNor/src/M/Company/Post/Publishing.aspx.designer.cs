namespace BrivaNor.M.Company.Post
{
    public partial class Publishing
    {
        protected global::BrivaNor.M.Company.Post.UC_PostList UC_PostList1;
    }
}
