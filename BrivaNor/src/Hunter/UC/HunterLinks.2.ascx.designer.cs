namespace BrivaNor.Hunter.UC
{
    public partial class HunterLinks
    {
        protected global::System.Web.UI.WebControls.Label l_hunter_contact_person;
        protected global::System.Web.UI.WebControls.Label l_hunter_phone;
        protected global::System.Web.UI.WebControls.Label l_hunter_email;
    }
}
