/*
 * Admin page listing the company gold ledger, meaning Qygoldmanage rows whose hunterType is null,
 * together with overall totals. On first load it sums added (IsAddMoney=1) and spent
 * (IsAddMoney=0) amounts and shows their difference as the remainder. It then binds a page of rows
 * joined to Company_Basemeans by pname. Postbacks skip all of this.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrivaNor.Code;
using System.Data;
using BrivaNor.DAL;
using BrivaNor.DAL.Basic;
using BrivaNor.BLL;

namespace BrivaNor.Admin.Money
{
    public partial class CompanyGoldManage : Class1
    {
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        public string adminlogName;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.AdminLogin();
            adminlogName = Request.Cookies["AdminUser"]["name"];
            // When Exists_Purview returns true for "13" with an empty name, NoPurview runs and
            // nothing is loaded.
            if (CA.Exists_Purview("", "13")) { NoPurview(); }
            else
            {
                if (!IsPostBack)
                {
                    // isnull turns an empty sum into 0, so the totals convert even when there are
                    // no rows; these totals ignore the pname filter.
                    string sql = "select isnull((select sum(Amount) from Qygoldmanage where IsAddMoney=1 and  hunterType is null),0) as AddAmount, isnull((select sum(Amount) from Qygoldmanage where IsAddMoney=0 and  hunterType is null),0) as CostAmount";
                    DataTable dt3 = DbHelper.ExecuteTable(sql);

                    l_add_amount_total.Text = Convert.ToDecimal(dt3.Rows[0]["AddAmount"]).ToString("0.00");
                    l_cost_amount_total.Text = Convert.ToDecimal(dt3.Rows[0]["CostAmount"]).ToString("0.00");
                    // The remainder is added minus spent, so 500 and 120 give 380.00.
                    l_remain_amount_total.Text = (Convert.ToDecimal(dt3.Rows[0]["AddAmount"]) - Convert.ToDecimal(dt3.Rows[0]["CostAmount"])).ToString("0.00");
                    int currentPage = Convert.ToInt32(Request.QueryString["Page"]);
                    int TotalRecord, TotalPage;
                    int pageSize = 20;
                    string qyWhere = "";
                    DataTable dt;
                    dt = new DataTable();
                    // With pname, up to 100 rows for that company come back through an inner join,
                    // and no pager HTML is set.
                    if (!string.IsNullOrEmpty(Request.QueryString["pname"]))
                    {
                        pageSize = 100;
                        qyWhere = " and a.qyname='" + BLL.CommonFunction.Str.StrEncode.FormatStr(Request.QueryString["pname"]) + "'";
                        dt = ClassLibrary1.Paginator.MyExecutePage("a.*,c.qyname as CompanyName", "Qygoldmanage a join Company_Basemeans c on a.qyname=c.pname" + qyWhere, "hunterType is null", "a.id", "a.id desc", currentPage, pageSize, out TotalPage, out TotalRecord);
                        qygoldList.DataSource = dt.DefaultView;
                        qygoldList.DataBind();
                    }
                    else
                    {
                        // Without pname, the left join keeps ledger rows that have no matching
                        // company, and their CompanyName is then null.
                        dt = ClassLibrary1.Paginator.MyExecutePage("a.*,c.qyname as CompanyName", "Qygoldmanage a left join Company_Basemeans c on a.qyname=c.pname" + qyWhere, "hunterType is null", "a.id", "a.id desc", currentPage, pageSize, out TotalPage, out TotalRecord);
                        qygoldList.DataSource = dt.DefaultView;
                        qygoldList.DataBind();
                        paging.InnerHtml = ClassLibrary1.Paginator.Pagination(currentPage, TotalRecord, TotalPage);
                    }
                }
            }        
        }       
    }
}
