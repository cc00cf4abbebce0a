namespace BrivaNor.M.School
{
    public partial class Message
    {
        protected global::System.Web.UI.WebControls.Image img_v_logo;

        protected global::System.Web.UI.WebControls.Label l_NewsContent;

        protected global::System.Web.UI.WebControls.Label l_date;

        protected global::System.Web.UI.WebControls.Repeater school_message;

        protected global::System.Web.UI.WebControls.Repeater rp_students;
    }
}
