/*
 * Shows company fund records to admins after the login and permission checks. On first load it
 * totals all added and spent amounts, then lists records through the shared paginator. With a
 * pname in the query string it lists only that company's records, 100 per page, and renders no
 * pager. Otherwise it lists every record 20 per page with pager links.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.DAL.Basic;

namespace BrivaNor.Admin.Money
{
    public partial class CompanyGoldManage : Class1
    {
        public string adminlogName;
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // The admin name is read from the AdminUser cookie on every request, after AdminLogin
            // has run.
            adminlogName = Request.Cookies["AdminUser"]["name"];
            // When Exists_Purview returns true for code 13, the page shows NoPurview and returns
            // before any data is read.
            if (CA.Exists_Purview("", "13"))
            {
                NoPurview();
                return;
            }
            if (!IsPostBack)
            {
                // The query returns one row holding two sums. isnull turns an empty set into 0, so
                // with no records all three totals show 0.00.
                DataTable amount_dt = DbHelper.ExecuteTable("select isnull((select sum(Amount) from Qygoldmanage where IsAddMoney=1),0) as AddAmount,isnull((select sum(Amount) from Qygoldmanage where IsAddMoney=0),0) as CostAmount");
                l_add_amount_total.Text = Convert.ToDecimal(amount_dt.Rows[0]["AddAmount"]).ToString("0.00");
                l_cost_amount_total.Text = Convert.ToDecimal(amount_dt.Rows[0]["CostAmount"]).ToString("0.00");
                // Remaining is added minus spent: for example, 500 added and 120 spent gives
                // 380.00.
                l_remain_amount_total.Text = (Convert.ToDecimal(amount_dt.Rows[0]["AddAmount"]) - Convert.ToDecimal(amount_dt.Rows[0]["CostAmount"])).ToString("0.00");
                // A missing Page value converts to 0, and that 0 is passed to the paginator
                // unchanged.
                int Page = Convert.ToInt32(Request.QueryString["Page"]);//当前页面
                int AllRecordCont;
                int AllPage;
                int Size = 20;  //每页显示20条记录
                string where = "";

                DataTable Postjobitem = new DataTable();

                if (!string.IsNullOrEmpty(Request.QueryString["pname"]))
                {
                    Size = 100;
                    where = " and a.qyname='" + StrEncode.FormatStr(Request.QueryString["pname"]) + "'";
                    // The inner join keeps only records whose qyname matches a company. The return
                    // that follows skips the pager.
                    Postjobitem = global::ClassLibrary1.Paginator.MyExecutePage("a.*,c.qyname as CompanyName", "Qygoldmanage a join Company_Basemeans c on a.qyname=c.pname" + where, "a.id", "a.id desc", Page, Size, out AllRecordCont, out AllPage);//调用函数
                    qygoldList.DataSource = Postjobitem.DefaultView;
                    qygoldList.DataBind();
                    return;
                }

                // The left join keeps records with no matching company; their CompanyName is null.
                Postjobitem = global::ClassLibrary1.Paginator.MyExecutePage("a.*,c.qyname as CompanyName", "Qygoldmanage a left join Company_Basemeans c on a.qyname=c.pname" + where, "a.id", "a.id desc", Page, Size, out AllRecordCont, out AllPage);//调用函数
                qygoldList.DataSource = Postjobitem.DefaultView;
                qygoldList.DataBind();
                //设置分页
                paging.InnerHtml = global::ClassLibrary1.Paginator.Pagination(Page, AllPage, AllRecordCont);
            }
        }

        

    }
}
