namespace BrivaNor.Hunter
{
    public partial class PersonService
    {
        protected global::BrivaNor.UC.Common.TopBar TopBar1;
        protected global::BrivaNor.UC.Common.Nav Nav;
        protected global::BrivaNor.Hunter.UC.SubNav SubNav;
    }
}
