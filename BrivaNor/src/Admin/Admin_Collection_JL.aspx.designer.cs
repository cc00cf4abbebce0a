namespace BrivaNor.Admin
{
    public partial class Admin_Collection_JL
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox PageName;
        protected global::System.Web.UI.WebControls.DropDownList coll_ddl;
        protected global::System.Web.UI.WebControls.DropDownList coll_from;
        protected global::System.Web.UI.WebControls.TextBox PageUrlAll;
        protected global::System.Web.UI.WebControls.RadioButtonList Coding;
        protected global::System.Web.UI.WebControls.TextBox TitleStart;
        protected global::System.Web.UI.WebControls.TextBox TitleEnd;
        protected global::System.Web.UI.WebControls.TextBox guolv;
        protected global::System.Web.UI.WebControls.TextBox gzS;
        protected global::System.Web.UI.WebControls.TextBox gzE;
        protected global::System.Web.UI.WebControls.TextBox gzrsS;
        protected global::System.Web.UI.WebControls.TextBox gzrsE;
        protected global::System.Web.UI.WebControls.TextBox sexS;
        protected global::System.Web.UI.WebControls.TextBox sexE;
        protected global::System.Web.UI.WebControls.TextBox zyS;
        protected global::System.Web.UI.WebControls.TextBox zyE;
        protected global::System.Web.UI.WebControls.TextBox xlS;
        protected global::System.Web.UI.WebControls.TextBox xlE;
        protected global::System.Web.UI.WebControls.TextBox gzyearS;
        protected global::System.Web.UI.WebControls.TextBox gzyearE;
        protected global::System.Web.UI.WebControls.TextBox moneyS;
        protected global::System.Web.UI.WebControls.TextBox moneyE;
        protected global::System.Web.UI.WebControls.TextBox zwS;
        protected global::System.Web.UI.WebControls.TextBox zwE;
        protected global::System.Web.UI.WebControls.TextBox lxrS;
        protected global::System.Web.UI.WebControls.TextBox lxrE;
        protected global::System.Web.UI.WebControls.TextBox sjS;
        protected global::System.Web.UI.WebControls.TextBox sjE;
        protected global::System.Web.UI.WebControls.TextBox emailS;
        protected global::System.Web.UI.WebControls.TextBox emailE;
        protected global::System.Web.UI.WebControls.TextBox dizhiS;
        protected global::System.Web.UI.WebControls.TextBox dizhiE;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
