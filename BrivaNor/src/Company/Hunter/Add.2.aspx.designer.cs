namespace BrivaNor.Company.Hunter
{
    public partial class Add
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected Menu Menu1;
        protected UC_PostAdd UC_PostAdd1;
    }
}
