namespace BrivaNor
{
    public partial class Person_Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected global::BrivaNor.Person.LeftDH LeftPage;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Literal lookCount;
        protected global::System.Web.UI.WebControls.Literal YPcount;
        protected global::System.Web.UI.WebControls.Literal favorite;
        protected global::System.Web.UI.WebControls.DataList DataList1;
        protected ascx_PageFooter PageFooter;
    }
}
