namespace BrivaNor.School.Account
{
    public partial class AddStudent
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected LeftMenu LeftMenu1;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.TextBox birthday;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected System.Web.UI.WebControls.TextBox bytime;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected BrivaNor.UC.Ctrls.PopDivSelecter DDL_City;
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.WebControls.TextBox TextBox4;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.TextBox xlText;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
        protected System.Web.UI.WebControls.DropDownList DropDownList2;
        protected BrivaNor.UC.Ctrls.PopDivSelecter DDL_Post;
        protected System.Web.UI.WebControls.TextBox zycjText;
        protected System.Web.UI.WebControls.TextBox sxqkText;
        protected System.Web.UI.WebControls.TextBox zsText;
        protected System.Web.UI.WebControls.TextBox xypyText;
        protected System.Web.UI.WebControls.TextBox TextBox5;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.Label l_email;
        protected System.Web.UI.WebControls.TextBox TextBox7;
        protected System.Web.UI.WebControls.LinkButton btn_submit;
    }
}
