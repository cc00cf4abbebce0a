namespace BrivaNor.Company.Money
{
    public partial class agent
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;

        protected global::BrivaNor.Company.Recruitment.Menu Menu1;

        protected global::System.Web.UI.WebControls.Repeater list;
    }
}
