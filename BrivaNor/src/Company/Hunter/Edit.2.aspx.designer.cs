namespace BrivaNor.Company.Hunter
{
    public partial class Edit
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected Menu Menu1;
        protected UC_PostEdit UC_PostEdit;
    }
}
