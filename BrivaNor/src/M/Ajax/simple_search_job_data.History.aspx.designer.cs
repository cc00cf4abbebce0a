namespace BrivaNor.M.Ajax
{
    public partial class simple_search_job_data
    {
        protected global::System.Web.UI.WebControls.Repeater rp_history;
    }
}
