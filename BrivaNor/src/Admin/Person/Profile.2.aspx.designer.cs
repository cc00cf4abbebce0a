namespace BrivaNor.Admin.Person
{
    public partial class Profile
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Manage;
        protected global::System.Web.UI.WebControls.TextBox searchText;
        protected global::System.Web.UI.WebControls.Button searchButton;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.WebControls.Button ungent_Yes;
        protected global::System.Web.UI.WebControls.Button ungent_No;
        protected global::System.Web.UI.WebControls.Button del_button;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected global::System.Web.UI.WebControls.Panel EditPwd;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.TextBox TextBox2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Panel EditMessage;
        protected global::System.Web.UI.WebControls.TextBox TextBox3;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList3;
        protected global::System.Web.UI.HtmlControls.HtmlInputText shengao_txt;
        protected global::System.Web.UI.WebControls.TextBox TextBox4;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected global::System.Web.UI.WebControls.TextBox TextBox19;
        protected global::System.Web.UI.WebControls.TextBox TextBox20;
        protected global::System.Web.UI.WebControls.TextBox TextBox5;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.TextBox TextBox6;
        protected global::System.Web.UI.WebControls.TextBox TextBox7;
        protected global::System.Web.UI.WebControls.TextBox TextBox18;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList2;
        protected global::System.Web.UI.WebControls.TextBox TextBox8_1;
        protected global::System.Web.UI.WebControls.TextBox TextBox9;
        protected global::System.Web.UI.WebControls.TextBox TextBox8;
        protected global::System.Web.UI.WebControls.TextBox TextBox10;
        protected global::System.Web.UI.WebControls.TextBox TextBox11;
        protected global::System.Web.UI.WebControls.TextBox TextBox9_1;
        protected global::System.Web.UI.WebControls.TextBox TextBox12;
        protected global::System.Web.UI.WebControls.TextBox TextBox13;
        protected global::System.Web.UI.WebControls.TextBox TextBox14;
        protected global::System.Web.UI.WebControls.TextBox TextBox15;
        protected global::System.Web.UI.WebControls.TextBox TextBox16;
        protected global::System.Web.UI.WebControls.TextBox TextBox17;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Panel mb;
        protected global::System.Web.UI.WebControls.RadioButtonList mbRBL;
    }
}
