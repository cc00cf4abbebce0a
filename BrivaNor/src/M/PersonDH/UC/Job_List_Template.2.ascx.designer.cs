namespace BrivaNor.M.PersonDH.UC
{
    public partial class Job_List_Template
    {
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.Repeater rp_jobs;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
    }
}
