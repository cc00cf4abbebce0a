namespace BrivaNor.Company.Register
{
    public partial class Successfully
    {
        protected global::System.Web.UI.WebControls.Label l_phone;
    }
}
