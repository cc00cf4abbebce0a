/*
 * Admin page for the hunter company gold ledger, meaning Qygoldmanage rows with hunterType 1,
 * which Hunter_Person's addmoney writes for ltcompany top-ups. On first load it computes added,
 * spent and remaining totals and binds a 20-row page. Both go through an inner join to
 * Hunter_gs_Basemeans on qyname equal to id.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using BrivaNor.Code;
using BrivaNor.BLL;
using BrivaNor.DAL;
using BrivaNor.DAL.Basic;

namespace BrivaNor.Admin.Money
{
    public partial class GoldManage_HunterCompany : Class1
    {
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        public string adminlogName;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.AdminLogin();
            adminlogName = Request.Cookies["AdminUser"]["name"];
            // When Exists_Purview returns true for "13", NoPurview runs and no data is loaded.
            if (CA.Exists_Purview("", "13")) { NoPurview(); }
            else
            {
                if (!IsPostBack)
                {
                    string qyWhere = "";
                    if (!string.IsNullOrEmpty(Request.QueryString["pname"]))
                    {
                        qyWhere += " and qyname='" + BLL.CommonFunction.Str.StrEncode.FormatStr(Request.QueryString["pname"]) + "'";
                    }
                    // Both sums use the same inner join as the list, so rows whose qyname matches
                    // no hunter company are left out of the totals too; isnull gives 0 when
                    // nothing matches.
                    string sql = "select isnull((select sum(a.Amount) from Qygoldmanage a join Hunter_gs_Basemeans h on (a.qyname=h.id) where a.IsAddMoney=1 and hunterType=1" + qyWhere + "),0) as AddAmount,isnull((select sum(a.Amount) from Qygoldmanage a join Hunter_gs_Basemeans h on (a.qyname=h.id) where a.IsAddMoney=0 and hunterType=1" + qyWhere + "),0) as CostAmount";
                    DataTable dt3 = Code.DbHelper.ExecuteTable(sql);

                    l_add_amount_total.Text = Convert.ToDecimal(dt3.Rows[0]["AddAmount"]).ToString("0.00");
                    l_cost_amount_total.Text = Convert.ToDecimal(dt3.Rows[0]["CostAmount"]).ToString("0.00");
                    // Remaining is added minus spent, so 200 and 50 give 150.00.
                    l_remain_amount_total.Text = (Convert.ToDecimal(dt3.Rows[0]["AddAmount"]) - Convert.ToDecimal(dt3.Rows[0]["CostAmount"])).ToString("0.00");
                    int currentPage = Convert.ToInt32(Request.QueryString["Page"]);
                    int TotalRecord, TotalPage;
                    int pageSize = 20;
                    DataTable dt;
                    dt = new DataTable();
                    // qyWhere is empty unless pname is given, in which case it limits both the
                    // list and the totals to that qyname.
                    dt = ClassLibrary1.Paginator.MyExecutePage("*", "Qygoldmanage a join Hunter_gs_Basemeans h on (a.qyname=h.id)", " hunterType=1 " + qyWhere, "a.id", "a.id desc", currentPage, pageSize, out TotalPage, out TotalRecord);
                    qygoldList.DataSource = dt.DefaultView;
                    qygoldList.DataBind();
                    paging.InnerHtml = ClassLibrary1.Paginator.Pagination(currentPage, TotalRecord, TotalPage);
                }
            }
        }
    }
}
