namespace BrivaNor
{
    public partial class Admin_Hunter_WordResumes
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.RadioButtonList RB1;
        protected global::System.Web.UI.WebControls.Panel Panel_havedata;
        protected global::System.Web.UI.WebControls.GridView ItemList;
        protected global::System.Web.UI.WebControls.Label LbRecord;
        protected global::System.Web.UI.WebControls.Label CurrentPage;
        protected global::System.Web.UI.WebControls.Label TotalPage;
        protected global::System.Web.UI.WebControls.Label LbPageRecord;
        protected global::System.Web.UI.WebControls.HyperLink Linkhead;
        protected global::System.Web.UI.WebControls.HyperLink LinkPrev;
        protected global::System.Web.UI.WebControls.HyperLink LinkNext;
        protected global::System.Web.UI.WebControls.HyperLink LinkFoot;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
    }
}
