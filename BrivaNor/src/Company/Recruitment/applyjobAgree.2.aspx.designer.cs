namespace BrivaNor.Company.Recruitment
{
    public partial class ApplyJobAgree
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Recruitment.Menu Menu1;
        protected global::System.Web.UI.WebControls.Label l_status;
        protected global::System.Web.UI.WebControls.Label l_Person;
        protected global::System.Web.UI.WebControls.Label l_AddTime;
        protected global::System.Web.UI.WebControls.Label l_Post;
        protected global::System.Web.UI.WebControls.TextBox t_Time;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox t_Address;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox t_Doc;
        protected global::System.Web.UI.WebControls.Button btn_save;
    }
}
