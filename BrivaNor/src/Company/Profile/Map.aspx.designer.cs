namespace BrivaNor.Company.Profile
{
    public partial class Map
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;

        protected Menu Menu1;

        protected global::System.Web.UI.HtmlControls.HtmlInputText mapkey_Text;

        protected global::System.Web.UI.WebControls.ImageButton btn_save;
    }
}
