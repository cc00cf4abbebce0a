namespace BrivaNor.M.Company.Recruitment
{
    public partial class ApplyJobAgree
    {
        protected global::System.Web.UI.WebControls.Label l_status;
        protected global::System.Web.UI.WebControls.Label l_Person;
        protected global::System.Web.UI.WebControls.Label l_AddTime;
        protected global::System.Web.UI.WebControls.Label l_Post;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;
        protected global::BrivaNor.BLL.Ctrls.TextBox_Html5_Date t_Time;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.TextBox t_Address;
        protected global::System.Web.UI.WebControls.TextBox t_Doc;
        protected global::System.Web.UI.WebControls.Button btn_save;
    }
}
