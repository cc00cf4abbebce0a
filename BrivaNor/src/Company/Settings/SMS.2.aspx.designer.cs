namespace BrivaNor.Company.Settings
{
    public partial class SMS
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Account.Menu Menu1;
        protected global::System.Web.UI.WebControls.Label l_SMSNum;
        protected global::System.Web.UI.WebControls.Label l_phone;
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxList1;
        protected global::System.Web.UI.WebControls.ImageButton btn_save;
    }
}
