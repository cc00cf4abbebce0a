namespace BrivaNor.CompanyDH.UC
{
    public partial class Resumes_Water_list
    {
        protected global::System.Web.UI.WebControls.Label l_total;
        protected global::BrivaNor.CompanyDH.UC.ListToolbar4WaterPage ListToolbar1;
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.Repeater rp_Resumes;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
        protected global::BrivaNor.BLL.Ctrls.Pager Pager1;
    }
}
