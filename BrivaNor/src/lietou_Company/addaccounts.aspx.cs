/*
 * Creates or edits a child company account under the logged-in parent and moves coins from the
 * parent's ledger to the child's. On the add action, Page_Load checks that an existing child's cid
 * matches the cookie id, fills gs from the request, then updates or inserts it. A positive gold or
 * silver amount is taken off the parent's newest ledger row and credited to the child's, each
 * written as a new ledger row. A new child with no transfer still gets an empty starting row. On a
 * first request with an id, the child's balances go into yeJB and yeLB.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.Common;
using BrivaNor.Code;
using System.Data.SqlClient;


namespace BrivaNor.lietou_Company
{
    public class addaccounts : System.Web.UI.Page
    {
        public Hunter_gs_Basemeans gs = new Hunter_gs_Basemeans();
        public Qygoldmanage gold = new Qygoldmanage();
        private Qygoldmanage childGold = new Qygoldmanage();
        /// <summary>
        /// JB and LB hold the parent's gold (RemainAmount) and silver (HunterGold) after the
        /// transfer is subtracted. yeJB and yeLB hold the child's current gold and silver for the
        /// page to show.
        /// </summary>
        public int JB;
        public int LB;
        public int yeLB;
        public int yeJB;
        protected BrivaNor.lietou_Company.ascx.dh_child dh_child;
        protected void Page_Load(object sender, EventArgs e)
        {
            Class1 c1 = new Class1();
            c1.Hunter_gs_Login();
            string hunterid = Request.Cookies["hunter_gs"].Value;
            int Inserid = 0;
            string id = c1.q("id");//子账户的id
            if (c1.q("action") == "add")
            {
                string backurl = Request.Url.ToString();
                if (!string.IsNullOrEmpty(id))
                {
                    gs = new Hunter_gs_Basemeans(int.Parse(id));
                    // Only the parent named in a child's cid may change that child. Any other
                    // logged-in company gets -1 and nothing is written.
                    if (gs.cid != int.Parse(hunterid))
                    {
                        c1.JsonWrite(-1, "无权操作该账户");
                        return;
                    }
                }
                gs.CompanyName = c1.MyFormatstr(Request["hd_name"]);
                gs.login = c1.MyFormatstr(Request["hcomp_login"]);
                // On edit, an empty password field keeps the stored hash. A new account always
                // takes a hash, even of an empty field.
                if (string.IsNullOrEmpty(id) || !string.IsNullOrEmpty(Request["hcomp_pwd"]))
                    gs.pwd = c1.md5(Request["hcomp_pwd"]);
                gs.lxr = c1.MyFormatstr(Request["hd_head"]);
                gs.phone = c1.MyFormatstr(Request["hd_phone"]);
                gs.email = c1.MyFormatstr(Request["hd_mail"]);
                // Setting cid ties the account to this parent, which the ownership check above and
                // the child list on accounts.aspx both rely on.
                gs.cid = int.Parse(hunterid);
                if (!string.IsNullOrEmpty(id))
                {

                    gs.Update();
                }
                else
                {
                    // The login/company-name duplicate check runs only for new accounts. On edit,
                    // Inserid stays 0.
                    if (gs.Exists_nameorlogin(gs.login, gs.CompanyName))
                    {
                        c1.JsonWrite(-1, "账号或公司名已经存在");
                        return;
                    }
                    Inserid = gs.Add();
                }

                //input传过来的金币和银币
                int AddJB = int.Parse(Request["goldcoin_cnt"]);
                // Both amounts go through int.Parse, which throws on a missing or non-numeric
                // field. By then the account update or insert above has already been saved.
                int AddLB = int.Parse(Request["lpcoin_cnt"]);
                // Either amount above zero triggers a transfer. On edit, with both amounts at
                // zero, no ledger rows are written.
                if (AddJB > 0 || AddLB > 0) //如果母账户更改子账户的充值，则添加日志记录
                {
                    //母账户资产记录表
                    gold.GetModel_HunterGs(hunterid);
                    JB = gold.RemainAmount;
                    LB = gold.HunterGold;
                    JB = JB - AddJB;
                    // Both balance checks run before any ledger write, so a shortfall leaves both
                    // ledgers untouched. The account change made above is kept.
                    if (JB < 0) { c1.JsonWrite(-1, "金币不够了，请充值后再操作"); return; }
                    LB = LB - AddLB;
                    if (LB < 0) { c1.JsonWrite(-1, "银币不够了，请充值后再操作"); return; }
                    gold.qyname = hunterid;
                    gold.Amount = AddJB; //出多少金币
                    gold.RemainAmount = gold.RemainAmount - AddJB;
                    gold.HunterGold = gold.HunterGold - AddLB;
                    gold.message = "猎头公司(母账户)给子公司修改/充值";
                    gold.hunterType = 1;
                    // Writes the reduced balances as a ledger row. Pages such as accounts.aspx
                    // take the row with the highest id as the current balance.
                    gold.Add();


                    //新增子账户的时候
                    if (string.IsNullOrEmpty(id))
                    {
                        childGold.GetModel_HunterGs(Inserid.ToString());
                    }
                    else//修改子账户的时候
                    {
                        childGold.GetModel_HunterGs(id);
                    }
                    //子账户资产记录
                    if (childGold.qyname == null)
                    {
                        // A qyname still null after the load marks a child with no ledger row yet.
                        // Its first row takes Inserid as owner and the registration message.
                        childGold.qyname = Inserid.ToString();
                        childGold.message = "新猎头公司注册";
                    }
                    else
                    {
                        childGold.message = "猎头公司(子账户)被母公司修改/充值";
                    }
                    childGold.Amount = AddJB;
                    // The child's balances rise by exactly what the parent lost. For example, a
                    // child at 5 gold receiving 30 ends at 35.
                    childGold.RemainAmount = childGold.RemainAmount + AddJB;
                    childGold.HunterGold = childGold.HunterGold + AddLB;
                    childGold.hunterType = 1;
                    childGold.Add();
                }
                else if (string.IsNullOrEmpty(id))
                {
                    // A new child with no coins still gets a zero-balance ledger row, so later
                    // lookups by its id find one.
                    childGold.qyname = Inserid.ToString();
                    childGold.message = "新猎头公司注册";
                    childGold.hunterType = 1;//注册
                    childGold.Add();
                }

                c1.JsonWrite(0, "操作完成");
            }
            if (!IsPostBack)
            {
                //子账户返回的
                if (!string.IsNullOrEmpty(id))
                {
                    // yeJB and yeLB come from the child's ledger row as loaded by
                    // GetModel_HunterGs, so the form can show its current balance.
                    gold.GetModel_HunterGs(id);
                    yeJB = gold.RemainAmount;
                    yeLB = gold.HunterGold;
                }
                if (c1.q("action") == "edit")
                {
                    string thisid = id;
                    // The query is parameterised, and thisid ?? "" keeps the parameter non-null.
                    // If the child has no ledger row, Rows[0] below throws.
                    DataTable dtm = DbHelper.ExecuteTable(CommandType.Text, "select top 1 * from Qygoldmanage q left join Hunter_gs_Basemeans h  on (h.id=q.qyname) where q.qyname=@qyname", new DbParameter[] { new SqlParameter("@qyname", thisid ?? "") });
                    gs.CompanyName = dtm.Rows[0]["CompanyName"].ToString();
                    gs.login = dtm.Rows[0]["login"].ToString();
                    gs.lxr = dtm.Rows[0]["lxr"].ToString();
                    gs.phone = dtm.Rows[0]["phone"].ToString();
                    gs.email = dtm.Rows[0]["email"].ToString();
                    gold.HunterGold = int.Parse(dtm.Rows[0]["HunterGold"].ToString());
                    gold.RemainAmount = int.Parse(dtm.Rows[0]["RemainAmount"].ToString());
                    gold.GetModel_HunterGs(thisid);
                }
            }
        }

    }
}
