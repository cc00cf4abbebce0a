namespace BrivaNor.M.Person
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Image img_face;

        protected global::System.Web.UI.WebControls.Label l_username;

        protected global::System.Web.UI.WebControls.Label l_now_account_status;

        protected global::System.Web.UI.WebControls.Label l_now_account_status_operate;

        protected global::System.Web.UI.WebControls.Literal lookCount;

        protected global::System.Web.UI.WebControls.Literal YPcount;

        protected global::System.Web.UI.WebControls.Literal favorite;
    }
}
