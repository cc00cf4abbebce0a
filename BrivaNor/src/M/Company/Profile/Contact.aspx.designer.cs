namespace BrivaNor.M.Company.Profile
{
    public partial class Contact
    {
        protected global::System.Web.UI.WebControls.Label l_Contact_Email;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox t_Contact_Person;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected global::System.Web.UI.WebControls.TextBox t_Contact_Fax;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;
        protected global::System.Web.UI.WebControls.TextBox t_Contact_Mobile;
        protected global::System.Web.UI.WebControls.TextBox t_Contact_QQ;
        protected global::System.Web.UI.WebControls.TextBox t_Contact_Address;
        protected global::System.Web.UI.WebControls.TextBox t_Contact_WebSite;
        protected global::System.Web.UI.WebControls.Button btn_save;
    }
}
