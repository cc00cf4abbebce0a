/*
 * Team management for a hunter company, driven by an action query value and posted form fields,
 * with each action replying through JsonWrite. add, edit and del change the company's WillJobClass
 * groups, marked by whoID set to the company id and ShenFen 1. move and cancel change one hunter's
 * group or sure value, and fpzy moves JB or LB amounts from the company's gold record to each
 * listed hunter. The hunter actions first call OwnHunter, which matches the hunter's Company
 * against this company's name. On the first request the page binds the groups, the company's
 * totals and a filtered hunter list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClassLibrary1;
using System.Data;
using BrivaNor.Code;
namespace BrivaNor.lietou_Company
{
    public class hmanage : System.Web.UI.Page
    {
        private Class1 c1 = new Class1();
        /// <summary>
        /// Company record built from the hunter_gs cookie. Its CompanyName scopes the hunter
        /// queries in this page, including OwnHunter.
        /// </summary>
        public Hunter_gs_Basemeans gs;
        private WillJobClass GroupObject = new WillJobClass();
        private BrivaNor.BLL.Hunter_Person bll = new BrivaNor.BLL.Hunter_Person();
        private Model.Hunter_Person model = new Model.Hunter_Person();
        private Qygoldmanage gold = new Qygoldmanage();
        public DataTable allcount;
        /// <summary>
        /// parentLB and parentJB hold the company's HunterGold and RemainAmount and are filled only
        /// on the first request.
        /// </summary>
        public int parentLB;
        public int parentJB;
        protected Repeater guoupList;
        protected Repeater ygList;
        protected Repeater guoupList2;
        /// <summary>
        /// 页面载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            c1.Hunter_gs_Login();
            string hidCookie = Request.Cookies["hunter_gs"].Value;
            gs = new Hunter_gs_Basemeans(int.Parse(hidCookie));
            //分组
            if (c1.q("action") == "add")
            {
                // A new group gets the company id as whoID and ShenFen 1, the same pair that del
                // and edit check before changing a group.
                GroupObject.name = c1.F("newtxt");
                GroupObject.whoID = int.Parse(hidCookie);
                GroupObject.ShenFen = 1;
                GroupObject.Add();
                c1.JsonWrite(0, "操作完成");
            }
            if (c1.q("action") == "del")
            {
                GroupObject = new WillJobClass(int.Parse(c1.F("id")));
                // Only a group with this company's id and ShenFen 1 may be deleted; any other
                // group gets -1.
                if (GroupObject.whoID != int.Parse(hidCookie) || GroupObject.ShenFen != 1)
                    c1.JsonWrite(-1, "无权操作");
                else
                {
                    GroupObject.Delete(int.Parse(c1.F("id")));
                    c1.JsonWrite(0, "操作完成");
                }
            }
            if (c1.q("action") == "edit")
            {
                GroupObject = new WillJobClass(int.Parse(c1.F("id")));
                if (GroupObject.whoID != int.Parse(hidCookie) || GroupObject.ShenFen != 1)
                    c1.JsonWrite(-1, "无权操作");
                else
                {
                    GroupObject.name = c1.F("newtxt");
                    GroupObject.Update();
                    c1.JsonWrite(0, "操作完成");
                }
            }
            //团队成员
            if (c1.q("action") == "move")
            {
                string gid = c1.F("gid");
                string hid = c1.F("hid");
                // OwnHunter parses hid with int.Parse, so non-numeric text throws before any
                // answer is written.
                if (!OwnHunter(hid))
                    c1.JsonWrite(-1, "无权操作");
                else
                {
                    model =bll.GetModel(int.Parse( hid));
                    model.groupID = int.Parse(gid);
                    bll.Update(model);
                    c1.JsonWrite(0, "操作完成");
                }
            }
            if (c1.q("action") == "cancel")
            {
                string hid = c1.F("hid");
                if (!OwnHunter(hid))
                    c1.JsonWrite(-1, "无权操作");
                else
                {
                    model = bll.GetModel(int.Parse(hid));
                    // Setting sure to shenhezhong removes the hunter from this page's list, which
                    // shows only shenhetongguo. It also puts the hunter into _default's list of
                    // shenhezhong hunters.
                    model.sure =(int)HREnum.hunter_sure.shenhezhong;
                    bll.Update(model);
                    c1.JsonWrite(0, "操作完成");
                }
            }
            //资源分配
            if (c1.q("action") == "fpzy")
            {
                // id holds a comma-separated list of hunter ids. coin is one signed amount applied
                // to each of them, and a negative amount takes resources back from the hunter.
                string hids = c1.F("id");
                string type = c1.F("goldtype");
                int Amount = int.Parse(c1.F("coin"));

                Qygoldmanage gYS = new Qygoldmanage();
                // gYS is loaded once and its balances are lowered in memory after each hunter, so
                // later ids see the reduced balance. With 100 coins, coin 40 and three ids: the
                // first two succeed (100 to 60 to 20), and the third fails because 20 >= 40 is
                // false.
                gYS.GetModel_HunterGs(hidCookie);

                // This local gs hides the page's gs field only inside this block. OwnHunter still
                // reads the field, so the company check is unaffected.
                Qygoldmanage gs = new Qygoldmanage();
                foreach (string id in hids.Split(','))
                {

                    // A hunter outside the company gets a -1 message, and the loop moves on to the
                    // next id.
                    if (!OwnHunter(id))
                    {
                        c1.JsonWrite(-1, "无权操作");
                        continue;
                    }
                    // The hunter id is used as the qyname key when loading that hunter's gold
                    // record.
                    gs.GetModel_QyName(id.ToString());

                    if (type == "JB")
                    {
                        //回收金币
                        if ((gs.RemainAmount + Amount) < 0)
                        {
                            c1.JsonWrite(-1, "回收资源不足");
                        }
                        // The check above only writes a message. Whether the transfer happens
                        // depends on this comparison alone.
                        if (gYS.RemainAmount >= Amount)
                        {
                            // Both sides call Add with their new balance. JB and LB later read the
                            // row with the highest id for a hunter, so the latest added row is the
                            // one they show.
                            gs.Amount = Amount;
                            gs.RemainAmount = gs.RemainAmount + Amount;
                            gs.message = "【充值金币】母公司帮您续费金币";
                            gs.hunterType = (int)Log_hunterType.chongzhi;
                            gs.addgoldtime = DateTime.Now;
                            gs.Add();

                            gYS.Amount = Amount;
                            gYS.RemainAmount = gYS.RemainAmount - Amount;
                            gYS.message = "【消费金币】为下属续费金币，扣除" + Amount + "点";
                            gYS.hunterType = (int)Log_hunterType.xiaofei;
                            gYS.addgoldtime = DateTime.Now;
                            gYS.Add();
                        }
                        else
                        {
                            c1.JsonWrite(-1, "金币余额不足");
                        }
                    }
                    if (type == "LB")
                    {
                        //回收金币
                        if ((gs.HunterGold + Amount) < 0)
                        {
                            c1.JsonWrite(-1, "回收资源不足");
                        }
                        if (gYS.HunterGold >= Amount)
                        {
                            // The LB branch moves HunterGold in the same way but leaves Amount at
                            // whatever the loaded record held.
                            gs.HunterGold = gs.HunterGold + Amount;
                            gs.message = "【充值银币】母公司帮您续费银币";
                            gs.hunterType = (int)Log_hunterType.chongzhi;
                            gs.addgoldtime = DateTime.Now;
                            gs.Add();

                            gYS.HunterGold = gYS.HunterGold - Amount;
                            gYS.message = "【消费银币】为下属续费银币，扣除" + Amount + "点";
                            gYS.hunterType = (int)Log_hunterType.xiaofei;
                            gYS.addgoldtime = DateTime.Now;
                            gYS.Add();
                        }
                        else
                        {
                            c1.JsonWrite(-1, "银币余额不足");
                        }
                    }
                }
                // This success message is written even when some ids failed inside the loop.
                c1.JsonWrite(0, "分配完成");
            }
            if (!IsPostBack)
            {
                gold.GetModel_HunterGs(hidCookie);
                parentLB = gold.HunterGold;
                parentJB = gold.RemainAmount;
                // Both group repeaters share one table of this company's groups, newest first.
                guoupList.DataSource = guoupList2.DataSource = GroupObject.GetList("whoID=" + hidCookie + " and shenfen=1 order by id desc").Tables[0];
                // allcount holds every hunter of the company with sure shenhetongguo, unfiltered.
                // csTJ below narrows the same condition for the shown list.
                allcount = bll.GetList(" Company='" + SqlEscape(gs.CompanyName) + "' and sure=" + (int)HREnum.hunter_sure.shenhetongguo + " ").Tables[0];
                string csTJ = " Company='" + SqlEscape(gs.CompanyName) + "' and sure=" + (int)HREnum.hunter_sure.shenhetongguo + " ";
                // Search filters apply only when a submitB field is present, and empty boxes add
                // nothing. id like '%7%' matches any id containing that digit, such as 7, 17 or
                // 70.
                if (Request["submitB"] != null)
                {
                    string hName = c1.F("hName");
                    string hIds = c1.F("hIds");
                    if (hName != "")
                        csTJ += " and username like '%" + SqlEscape(hName) + "%' ";
                    if (hIds != "")
                        csTJ += " and id like '%" + SqlEscape(hIds) + "%' ";
                }
                // t is parsed as an integer and throws on other text. group is kept as quoted
                // text, and both filters can apply at once.
                if (!string.IsNullOrEmpty(c1.q("t")))
                {
                    csTJ += " and groupID=" + int.Parse(c1.q("t")) + " ";
                }
                if (!string.IsNullOrEmpty(c1.q("group")))
                {
                    csTJ += " and groupID='" + SqlEscape(c1.q("group")) + "'";
                }
                ygList.DataSource = bll.GetList(csTJ + "order by id desc").Tables[0];
                Page.DataBind();
            }
        }
        /// <summary>
        /// Doubles single quotes so a value stays inside a quoted SQL literal. Null passes through
        /// and concatenates as empty text.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// True when a hunter with this id has the same Company as the logged-in company. int.Parse
        /// throws for non-numeric hid.
        /// </summary>
        private bool OwnHunter(string hid)
        {
            return bll.GetList(" Company='" + SqlEscape(gs.CompanyName) + "' and id=" + int.Parse(hid) + " ").Tables[0].Rows.Count > 0;
        }
        /// <summary>
        /// Uses Eval, so it works only while a data-bound row with an id field is being bound. It
        /// returns RemainAmount from that hunter's newest gold row, or 0 when there is no row or
        /// the value does not parse.
        /// </summary>
        public int JB()
        {
            try
            {
                DataTable dt = gold.GetList("qyname='" + Eval("id") + "' order by id desc").Tables[0];
                return int.Parse(dt.Rows[0]["RemainAmount"].ToString());
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Same lookup as JB, but it returns HunterGold.
        /// </summary>
        public int LB()
        {
            try
            {
                DataTable dt = gold.GetList("qyname='" + Eval("id") + "' order by id desc").Tables[0];
                return int.Parse(dt.Rows[0]["HunterGold"].ToString());
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Counts hunters with sure shenhetongguo in the group whose id is being bound. Unlike JB
        /// and LB, it has no catch.
        /// </summary>
        public int hCount()
        {
            return (int)DbHelper.ExecuteScalar(CommandType.Text, "select count(id) from Hunter_Person where groupid=" + Eval("id") + " and sure=" + (int)HREnum.hunter_sure.shenhetongguo + "");
        }
    }
}
