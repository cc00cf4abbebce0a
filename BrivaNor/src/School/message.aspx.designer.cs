namespace BrivaNor.School
{
    public partial class Message
    {
        protected global::BrivaNor.UC.Common.Nav Nav2;
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::System.Web.UI.WebControls.Label l_SchoolName2;
        protected global::System.Web.UI.WebControls.Image img_v_logo;
        protected global::System.Web.UI.WebControls.Repeater rp_students;
        protected global::System.Web.UI.WebControls.Repeater school_message;
        protected global::System.Web.UI.WebControls.Label l_date;
        protected global::System.Web.UI.WebControls.Label l_NewsContent;
    }
}
