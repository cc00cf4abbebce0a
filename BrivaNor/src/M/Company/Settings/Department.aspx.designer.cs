namespace BrivaNor.M.Company.Settings
{
    public partial class Department
    {
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox t_name;
        protected global::System.Web.UI.WebControls.Button btn_add;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.GridView ItemList;
        protected global::BrivaNor.BLL.Ctrls.MobilePager Pager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
