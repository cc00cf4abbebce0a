namespace BrivaNor.M.School
{
    public partial class Student
    {
        protected global::System.Web.UI.WebControls.Image img_v_logo;

        protected global::System.Web.UI.WebControls.Label l_name;

        protected global::System.Web.UI.WebControls.Label l_sex;

        protected global::System.Web.UI.WebControls.Label birthday;

        protected global::System.Web.UI.WebControls.Label bytime;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label l_huji;

        protected global::System.Web.UI.WebControls.Label l_zy;

        protected global::System.Web.UI.WebControls.Label xlText;

        protected global::System.Web.UI.WebControls.Label l_money;

        protected global::System.Web.UI.WebControls.Label l_Post;

        protected global::System.Web.UI.WebControls.Label zycjText;

        protected global::System.Web.UI.WebControls.Label sxqkText;

        protected global::System.Web.UI.WebControls.Label zsText;

        protected global::System.Web.UI.WebControls.Label xypyText;

        protected global::System.Web.UI.WebControls.Label l_lxdh;

        protected global::System.Web.UI.WebControls.Label l_email;

        protected global::System.Web.UI.WebControls.Label l_City;

        protected global::System.Web.UI.WebControls.Label l_address;

        protected global::System.Web.UI.WebControls.Label l_desp;

        protected global::System.Web.UI.WebControls.Repeater rp_news;

        protected global::System.Web.UI.WebControls.Repeater rp_students;
    }
}
