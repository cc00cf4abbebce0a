namespace BrivaNor.Company.Recruitment {

    public partial class ApplyJobReject {

        protected global::BrivaNor.Company.UserControls.Nav Nav2;

        protected global::BrivaNor.Company.Recruitment.Menu Menu1;

        protected global::System.Web.UI.WebControls.Label l_status;

        protected global::System.Web.UI.WebControls.Label l_Person;

        protected global::System.Web.UI.WebControls.Label l_AddTime;

        protected global::System.Web.UI.WebControls.Label l_Post;

        protected global::System.Web.UI.WebControls.TextBox t_RejectMessage;

        protected global::System.Web.UI.WebControls.Button btn_save;
    }
}
