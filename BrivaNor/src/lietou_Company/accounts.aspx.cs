/*
 * Shows the logged-in hunter company's own account row and its child accounts, each with coin
 * balances. Page_Load runs the login check, reads the company id from the hunter_gs cookie and
 * loads the company into gs. On a first request it binds myself to the newest hunterType 1 ledger
 * row joined with the company. If no such row exists, it adds a starting row and runs the query
 * again. Child companies are those whose cid equals this id, newest first. moneyManage is called
 * while each repeater item is being bound and reads that item's newest ledger row.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace BrivaNor.lietou_Company
{
    public class accounts : System.Web.UI.Page
    {
        public Hunter_gs_Basemeans gs;
        protected BrivaNor.lietou_Company.ascx.dh_child dh_child;
        protected Repeater myself;
        protected Repeater myCreate;

        protected void Page_Load(object sender, EventArgs e)
        {
            Class1 c1 = new Class1();
            c1.Hunter_gs_Login();
            string id = Request.Cookies["hunter_gs"].Value;
            gs = new Hunter_gs_Basemeans(int.Parse(id));
            if (!IsPostBack)
            {
                //母账户
                DataTable dt = Code.DbHelper.ExecuteTable(CommandType.Text, "select top 1 * from Hunter_gs_Basemeans h left join Qygoldmanage q on (h.id=q.qyname) where q.hunterType=1 and h.id='" + id + "' order by q.id desc");
                // The where clause on q.hunterType drops companies that have no ledger match. A
                // company never given a ledger row therefore comes back empty, so one row is added
                // and the query repeated so that myself still has a row to bind.
                if (dt.Rows.Count < 1)//数据库已经存在的老公司就只能人工加入到账户资产表
                {

                    //注册过但没有进入过公司账户资产表
                    Qygoldmanage gold = new Qygoldmanage();
                    gold.qyname = id;
                    gold.message = "新猎头公司注册";
                    gold.hunterType = 1;
                    gold.Add();
                    dt = Code.DbHelper.ExecuteTable(CommandType.Text, "select top 1 * from Hunter_gs_Basemeans h left join Qygoldmanage q on (h.id=q.qyname) where q.hunterType=1 and h.id='" + id + "' order by q.id desc");
                }
                myself.DataSource = dt;

                //子账户
                myCreate.DataSource = Code.DbHelper.ExecuteTable(CommandType.Text, "select * from Hunter_gs_Basemeans where  cid='" + id + "' order by id desc");
                this.Page.DataBind();
            }
        }


        /// <summary>
        /// Returns {silver, gold} as strings for the repeater item being bound, since
        /// this.Eval("id") only works inside a data-binding expression. With no ledger row both
        /// stay "0". Otherwise the first element is HunterGold and the second RemainAmount, taken
        /// from the row with the highest id.
        /// </summary>
        protected string[] moneyManage()
        {
            DataTable dt = Code.DbHelper.ExecuteTable(CommandType.Text, "select top 1 HunterGold,RemainAmount from Qygoldmanage where  qyname='" + this.Eval("id") + "' order by id desc");
            string[] str = new[] { "0", "0" };
            if (dt.Rows.Count > 0)
            {
                str[0] = dt.Rows[0]["HunterGold"].ToString();//银币
                str[1] = dt.Rows[0]["RemainAmount"].ToString();//金币
            }
            return str;
        }
    }
}
