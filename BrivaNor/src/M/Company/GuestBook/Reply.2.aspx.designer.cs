namespace BrivaNor.M.Company.GuestBook
{
    public partial class Reply
    {
        protected global::System.Web.UI.WebControls.Label l_Person;

        protected global::System.Web.UI.WebControls.Label l_AddTime;

        protected global::System.Web.UI.WebControls.Label l_neirong;

        protected global::System.Web.UI.WebControls.TextBox t_reply;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.WebControls.Button btn_reply;
    }
}
