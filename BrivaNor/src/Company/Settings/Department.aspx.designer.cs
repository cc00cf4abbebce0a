namespace BrivaNor.Company.Settings
{
    public partial class Department
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Account.Menu Menu1;
        protected global::System.Web.UI.WebControls.TextBox t_name;
        protected global::System.Web.UI.WebControls.ImageButton btn_save;
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.GridView ItemList;
        protected global::BrivaNor.BLL.Ctrls.Pager Pager1;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
    }
}
