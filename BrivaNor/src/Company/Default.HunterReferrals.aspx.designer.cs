namespace BrivaNor.Company
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Panel Hunter_ztList;
        protected global::System.Web.UI.WebControls.GridView ItemList;
        protected global::System.Web.UI.WebControls.Panel Hunter_ztPanel;
        protected global::System.Web.UI.WebControls.Label l_account_status_Famous;
        protected global::System.Web.UI.WebControls.ImageButton btn_apply_famous;
    }
}
