namespace BrivaNor.Company.Post
{
    public partial class Publish
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Recruitment.Menu Menu1;
        protected global::System.Web.UI.WebControls.Label l_postid;
        protected global::System.Web.UI.WebControls.Label l_bumen;
        protected global::System.Web.UI.WebControls.Label l_postname;
        protected global::System.Web.UI.WebControls.TextBox t_addtime;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox t_overtime;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Label l_RemainAmount;
        protected global::System.Web.UI.WebControls.Label l_MoneyPerDay;
        protected global::System.Web.UI.WebControls.ImageButton btn_save;
    }
}
