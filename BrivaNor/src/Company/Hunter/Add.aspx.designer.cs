namespace BrivaNor.Company.Hunter
{
    public partial class Add
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Hunter.Menu Menu1;
        protected global::BrivaNor.Company.Hunter.UC_PostAdd UC_PostAdd1;
    }
}
