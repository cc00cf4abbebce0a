namespace BrivaNor.M.School
{
    public partial class Schools
    {
        protected global::System.Web.UI.WebControls.Repeater rp_school;

        protected global::BrivaNor.BLL.Ctrls.MobilePager Pager1;
    }
}
