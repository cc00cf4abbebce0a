namespace BrivaNor.M.School
{
    public partial class Students
    {
        protected global::System.Web.UI.WebControls.Repeater rp_students;

        protected global::BrivaNor.BLL.Ctrls.MobilePager Pager1;
    }
}
