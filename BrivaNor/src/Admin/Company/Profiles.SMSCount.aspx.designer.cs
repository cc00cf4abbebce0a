namespace BrivaNor.Admin.Company
{
    public partial class Profiles
    {
        protected global::System.Web.UI.WebControls.TextBox SMSCount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    }
}
