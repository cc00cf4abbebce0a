namespace BrivaNor.M.Person.Recruitment
{
    public partial class Invitation
    {
        protected global::System.Web.UI.WebControls.Panel Panel_data;

        protected global::System.Web.UI.WebControls.GridView ItemList;

        protected global::BrivaNor.BLL.Ctrls.MobilePager Pager1;

        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
    }
}
