namespace BrivaNor.Admin.Settings
{
    public partial class WeixinLinks
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView ItemList;
        protected global::System.Web.UI.WebControls.Button Button_Add;
        protected global::System.Web.UI.WebControls.Button Button_Save;
    }
}
