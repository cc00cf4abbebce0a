namespace BrivaNor.lietou_Person
{
    public partial class layer_tjtoCompany
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList group;
        protected global::System.Web.UI.WebControls.Repeater willjobList;
    }
}
