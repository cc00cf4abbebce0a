namespace BrivaNor.Admin.Company
{
    public partial class Team
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Add;
        protected global::System.Web.UI.WebControls.TextBox TeamName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RadioButtonList RBL_famous;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected global::System.Web.UI.WebControls.TextBox Up_Money;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox Up_Time;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.TextBox Look_lxfs;
        protected global::System.Web.UI.WebControls.DropDownList dayoran;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.TextBox zpCount;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox song_tj;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox song_tz;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Panel Manage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl jbfw_div;
        protected global::System.Web.UI.WebControls.Repeater Manage_Team;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
    }
}
