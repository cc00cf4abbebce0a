namespace BrivaNor.M.Company.GuestBook
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.Repeater rp_Data;
        protected global::BrivaNor.BLL.Ctrls.MobilePager Pager1;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
        protected global::System.Web.UI.WebControls.Label l_Status;
        protected global::System.Web.UI.WebControls.Button btn_open;
        protected global::System.Web.UI.WebControls.Button btn_close;
    }
}
