namespace BrivaNor.School
{
    public partial class Schools
    {
        protected global::BrivaNor.UC.Common.Nav Nav2;

        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;

        protected global::BrivaNor.School.UCSide UCSide1;

        protected global::BrivaNor.UC.AD.FastAD FastAD1;

        protected global::System.Web.UI.WebControls.Repeater rp_Posts;

        protected global::BrivaNor.BLL.Ctrls.Pager Pager1;
    }
}
