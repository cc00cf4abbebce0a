namespace BrivaNor.M.Jobfair
{
    public partial class Companys
    {
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.Repeater rp_companys;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
        protected global::BrivaNor.BLL.Ctrls.MobilePager Pager1;
    }
}
