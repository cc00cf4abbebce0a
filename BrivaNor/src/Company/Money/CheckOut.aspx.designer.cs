namespace BrivaNor.Company.Money {

    public partial class CheckOut {

        protected global::BrivaNor.Company.UserControls.Nav Nav2;

        protected global::BrivaNor.Company.Recruitment.Menu Menu1;
    }
}
