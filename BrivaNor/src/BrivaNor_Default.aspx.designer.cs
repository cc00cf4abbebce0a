namespace BrivaNor
{
    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected global::System.Web.UI.WebControls.Repeater gd_ad;
        protected global::System.Web.UI.WebControls.Panel Login0;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.TextBox TextBox2;
        protected global::System.Web.UI.WebControls.Panel Login_Personin;
        protected global::System.Web.UI.WebControls.Label session_PLB;
        protected global::System.Web.UI.WebControls.Label qzyxcount;
        protected global::System.Web.UI.WebControls.Label qyyqcount;
        protected global::System.Web.UI.WebControls.Label sendqzyxcount;
        protected global::System.Web.UI.WebControls.Panel Login_Companyin;
        protected global::System.Web.UI.WebControls.Label session_CLB;
        protected global::System.Web.UI.WebControls.Label qyzpcount;
        protected global::System.Web.UI.WebControls.Label qyypcount;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList2;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit ImgButton_search;
        protected global::System.Web.UI.WebControls.Repeater news2;
        protected global::System.Web.UI.WebControls.Repeater jinjiRp;
        protected global::System.Web.UI.WebControls.Repeater news;
        protected global::System.Web.UI.WebControls.Repeater Height_Rp;
        protected global::System.Web.UI.WebControls.Repeater hot_Rp;
        protected global::System.Web.UI.WebControls.Repeater vipqy_right;
        protected global::System.Web.UI.WebControls.Repeater Companyfamous;
        protected global::System.Web.UI.WebControls.Repeater Companyzp2;
        protected global::System.Web.UI.WebControls.Repeater hyList;
        protected global::System.Web.UI.WebControls.Repeater hyList2;
        protected global::System.Web.UI.WebControls.Repeater RP_status;
        protected global::System.Web.UI.WebControls.Repeater qzxx;
        protected global::System.Web.UI.WebControls.Repeater RP_status_yx;
        protected global::System.Web.UI.WebControls.Repeater news_ClassLeft;
        protected global::System.Web.UI.WebControls.Repeater news_ClassRight;
        protected global::System.Web.UI.WebControls.Repeater r_allnews;
        protected global::System.Web.UI.WebControls.Repeater DataList2;
        protected global::System.Web.UI.WebControls.Literal LT0;
        protected global::System.Web.UI.WebControls.Repeater DataList1;
        protected ascx_PageFooter PageFooter;
    }
}
