namespace BrivaNor.Company.Profile
{
    public partial class Default
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;

        protected global::BrivaNor.Company.Profile.Menu Menu1;

        protected UC_CompanyDetails UC_CompanyDetails1;
    }
}
