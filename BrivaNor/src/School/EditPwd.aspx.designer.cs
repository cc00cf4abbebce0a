namespace BrivaNor.School
{
    public partial class EditPwd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected left_DH Left_dh;
        protected global::System.Web.UI.WebControls.TextBox oldPwd;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox newPwd;
        protected global::System.Web.UI.WebControls.TextBox newPwd2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected ascx_PageFooter PageFooter;
    }
}
