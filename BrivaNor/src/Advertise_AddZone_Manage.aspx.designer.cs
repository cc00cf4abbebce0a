namespace BrivaNor
{
    public partial class Admin_Advertise_AddZone_Manage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm myform;
        protected global::System.Web.UI.WebControls.Panel ManageZone;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label LbRecord;
        protected global::System.Web.UI.WebControls.Label CurrentPage;
        protected global::System.Web.UI.WebControls.Label TotalPage;
        protected global::System.Web.UI.WebControls.Label LbPageRecord;
        protected global::System.Web.UI.WebControls.HyperLink Linkhead;
        protected global::System.Web.UI.WebControls.HyperLink LinkPrev;
        protected global::System.Web.UI.WebControls.HyperLink LinkNext;
        protected global::System.Web.UI.WebControls.HyperLink LinkFoot;
        protected global::System.Web.UI.WebControls.Panel ZoneJSCode;
        protected global::System.Web.UI.WebControls.TextBox ZoneJsCodeText;
    }
}
