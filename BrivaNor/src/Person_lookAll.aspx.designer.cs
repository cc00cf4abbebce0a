namespace BrivaNor
{
    public partial class Person_lookAll
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageDiv;
        protected System.Web.UI.HtmlControls.HtmlGenericControl confirm;
        protected System.Web.UI.HtmlControls.HtmlInputSubmit sure;
        protected ascx_PageTop PageTop;
        protected System.Web.UI.WebControls.Repeater RB1;
        protected System.Web.UI.WebControls.Repeater qzyx;
        protected System.Web.UI.WebControls.Label boollxfs;
        protected System.Web.UI.HtmlControls.HtmlGenericControl loginDiv;
        protected System.Web.UI.WebControls.TextBox loginText;
        protected System.Web.UI.WebControls.TextBox loginText2;
        protected System.Web.UI.WebControls.Button loginButton;
        protected System.Web.UI.WebControls.Repeater lxfsRP;
        protected ascx_PageFooter PageFooter;
    }
}
