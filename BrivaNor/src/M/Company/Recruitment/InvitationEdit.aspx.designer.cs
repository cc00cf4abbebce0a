namespace BrivaNor.M.Company.Recruitment
{
    public partial class InvitationEdit
    {
        protected global::System.Web.UI.WebControls.Label l_status;
        protected global::System.Web.UI.WebControls.Label l_Person;
        protected global::System.Web.UI.WebControls.Label l_AddTime;
        protected global::System.Web.UI.WebControls.TextBox t_Msg;
        protected global::System.Web.UI.WebControls.Button btn_save;
    }
}
