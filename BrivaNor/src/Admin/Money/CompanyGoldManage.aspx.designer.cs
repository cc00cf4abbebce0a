namespace BrivaNor.Admin.Money
{
    public partial class CompanyGoldManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label l_add_amount_total;
        protected global::System.Web.UI.WebControls.Label l_cost_amount_total;
        protected global::System.Web.UI.WebControls.Label l_remain_amount_total;
        protected global::System.Web.UI.WebControls.Repeater qygoldList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
    }
}
