namespace BrivaNor.Company.Profile
{
    public partial class Contact
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;

        protected global::BrivaNor.Company.Profile.Menu Menu1;

        protected UC_Contact UC_Contact1;
    }
}
