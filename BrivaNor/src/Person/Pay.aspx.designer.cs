namespace BrivaNor.Person
{
    public partial class Pay
    {
        protected global::System.Web.UI.WebControls.Repeater txRP;
    }
}
