namespace BrivaNor.School.Account
{
    public partial class Profile
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected LeftMenu LeftMenu1;
        protected System.Web.UI.WebControls.TextBox t_SchoolName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.DropDownList ddl_SchoolType;
        protected System.Web.UI.WebControls.DropDownList ddl_SchoolSize;
        protected System.Web.UI.WebControls.TextBox t_StartDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected BrivaNor.UC.Ctrls.PopDivSelecter DDL_City;
        protected System.Web.UI.WebControls.TextBox t_desp;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.TextBox t_contact_person;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.TextBox t_contact_tel;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.TextBox t_address;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected System.Web.UI.WebControls.Label l_email;
        protected System.Web.UI.WebControls.LinkButton btn_submit;
    }
}
