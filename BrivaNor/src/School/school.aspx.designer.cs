namespace BrivaNor.School
{
    public partial class School
    {
        protected global::BrivaNor.UC.Common.Nav Nav2;

        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;

        protected global::System.Web.UI.WebControls.Label l_SchoolName2;

        protected global::System.Web.UI.WebControls.Image img_v_logo;

        protected global::System.Web.UI.WebControls.Repeater rp_students;

        protected global::System.Web.UI.WebControls.Repeater school_message;

        protected global::System.Web.UI.WebControls.Label l_SchoolName;

        protected global::System.Web.UI.WebControls.Label l_SchoolType;

        protected global::System.Web.UI.WebControls.Label l_SchoolSize;

        protected global::System.Web.UI.WebControls.Label l_StartDate;

        protected global::System.Web.UI.WebControls.Label l_City;

        protected global::System.Web.UI.WebControls.Label l_desp;

        protected global::System.Web.UI.WebControls.Label l_contact_person;

        protected global::System.Web.UI.WebControls.Label l_contact_tel;

        protected global::System.Web.UI.WebControls.Label l_email;

        protected global::System.Web.UI.WebControls.Label l_address;
    }
}
