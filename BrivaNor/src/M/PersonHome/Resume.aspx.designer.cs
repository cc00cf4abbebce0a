namespace BrivaNor.M.PersonHome
{
    public partial class Resume
    {
        protected global::System.Web.UI.WebControls.Repeater RB1;
        protected global::System.Web.UI.WebControls.Repeater qzyx;
        protected global::System.Web.UI.WebControls.Panel p_contact_cannotread;
        protected global::System.Web.UI.WebControls.Label l_look_contact_message;
        protected global::System.Web.UI.WebControls.Button btn_look_contact;
        protected global::System.Web.UI.WebControls.Button btn_look_contact_by_download;
        protected global::System.Web.UI.WebControls.Panel p_contact;
        protected global::System.Web.UI.WebControls.Repeater lxfsRP;
    }
}
