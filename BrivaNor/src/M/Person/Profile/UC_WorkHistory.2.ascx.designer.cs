namespace BrivaNor.M.Person.Profile
{
    public partial class UC_WorkHistory
    {
        protected global::System.Web.UI.WebControls.Panel Panel_data;

        protected global::System.Web.UI.WebControls.GridView ItemList;

        protected global::System.Web.UI.WebControls.Panel Panel_nodata;

        protected global::System.Web.UI.WebControls.Button btn_add;

        protected global::System.Web.UI.WebControls.HyperLink btn_next_step;
    }
}
