namespace BrivaNor.Company.Post
{
    public partial class UrgentJob
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Recruitment.Menu Menu1;
        protected global::BrivaNor.Company.Post.UC_PostList UC_PostList1;
    }
}
