namespace BrivaNor.M.Jobfair
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.Repeater rp_jobfairs;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
        protected global::BrivaNor.BLL.Ctrls.MobilePager Pager1;
    }
}
