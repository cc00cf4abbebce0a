namespace BrivaNor.Company.Settings
{
    public partial class Skin
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Account.Menu Menu1;
        protected global::System.Web.UI.WebControls.Image Image_Template;
        protected global::System.Web.UI.WebControls.Label Label_Current_Skin_Name;
        protected global::System.Web.UI.WebControls.Panel Panel_CanSetSkin;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.WebControls.Panel Panel_CanNotSetSkin;
    }
}
