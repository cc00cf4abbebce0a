namespace BrivaNor.Company.Hunter
{
    public partial class Edit
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Hunter.Menu Menu1;
        protected global::BrivaNor.Company.Hunter.UC_PostEdit UC_PostEdit;
    }
}
