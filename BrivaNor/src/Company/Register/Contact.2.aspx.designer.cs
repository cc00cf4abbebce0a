namespace BrivaNor.Company.Register
{
    public partial class Contact
    {
        protected global::BrivaNor.UC.Common.Nav Nav2;
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::System.Web.UI.WebControls.Label l_Contact_Email;
        protected global::System.Web.UI.WebControls.TextBox t_Contact_Person;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::System.Web.UI.WebControls.TextBox t_Contact_Fax;
        protected global::System.Web.UI.WebControls.TextBox t_Contact_Mobile;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox t_Contact_QQ;
        protected global::System.Web.UI.WebControls.TextBox t_Contact_Address;
        protected global::System.Web.UI.WebControls.TextBox t_Contact_WebSite;
        protected global::System.Web.UI.WebControls.ImageButton btn_next_step;
    }
}
