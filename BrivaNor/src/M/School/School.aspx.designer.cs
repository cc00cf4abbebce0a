namespace BrivaNor.M.School
{
    public partial class School
    {
        protected global::System.Web.UI.WebControls.Image img_v_logo;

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

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::System.Web.UI.WebControls.Repeater rp_school;

        protected global::System.Web.UI.WebControls.Repeater school_message;

        protected global::System.Web.UI.WebControls.Repeater rp_students;
    }
}
