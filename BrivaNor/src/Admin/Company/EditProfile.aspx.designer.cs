namespace BrivaNor.Admin.Company
{
    public partial class EditProfile
    {
        protected global::BrivaNor.Company.Profile.UC_CompanyDetails UC_CompanyDetails1;
        protected global::BrivaNor.Company.Profile.UC_Contact UC_Contact1;
    }
}
