namespace BrivaNor.School.Account
{
    public partial class Manage_Student
    {
        protected global::BrivaNor.UC.Common.Nav Nav2;
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::BrivaNor.School.Account.LeftMenu LeftMenu1;
        protected global::System.Web.UI.WebControls.Repeater rp_data;
    }
}
