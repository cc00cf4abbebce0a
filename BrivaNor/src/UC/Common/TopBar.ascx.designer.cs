namespace BrivaNor.UC.Common
{
    public partial class TopBar
    {
        protected global::System.Web.UI.WebControls.Panel p_no_login;

        protected global::System.Web.UI.WebControls.Panel p_login_company;

        protected global::System.Web.UI.WebControls.Label l_companyname;

        protected global::System.Web.UI.WebControls.Panel p_login_person;

        protected global::System.Web.UI.WebControls.Label l_personname;
    }
}
