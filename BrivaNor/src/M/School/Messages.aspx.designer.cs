namespace BrivaNor.M.School
{
    public partial class Messages
    {
        protected global::System.Web.UI.WebControls.Repeater rp_news;

        protected global::BrivaNor.BLL.Ctrls.MobilePager Pager1;
    }
}
