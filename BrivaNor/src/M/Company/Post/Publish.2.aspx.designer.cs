namespace BrivaNor.M.Company.Post
{
    public partial class Publish
    {
        protected global::System.Web.UI.WebControls.Label l_postid;

        protected global::System.Web.UI.WebControls.Label l_bumen;

        protected global::System.Web.UI.WebControls.Label l_postname;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;

        protected global::BrivaNor.BLL.Ctrls.TextBox_Html5_Date t_addtime;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::BrivaNor.BLL.Ctrls.TextBox_Html5_Date t_overtime;

        protected global::System.Web.UI.WebControls.Button btn_publish;
    }
}
