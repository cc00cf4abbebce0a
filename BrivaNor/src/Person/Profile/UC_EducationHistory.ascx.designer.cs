namespace BrivaNor.Person.Profile
{
    public partial class UC_EducationHistory
    {
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.GridView ItemList;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
        protected global::System.Web.UI.WebControls.LinkButton btn_add;
    }
}
