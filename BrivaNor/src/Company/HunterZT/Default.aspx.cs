/*
 * Lists the resume recommendations recorded for the logged-in company and handles requests named
 * by the action value. lookhunter writes a headhunter's phone and email. hs and ms update a
 * recommendation's status and may credit the headhunter with gold, after IsOwnRecord confirms the
 * record belongs to this company and that hunter. Afterwards the page runs the details check, sets
 * the nav item and, on first load, binds the paged list built with Paginator.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.Str;
using ClassLibrary1;
using BrivaNor.Code;
using BrivaNor.Model;

namespace BrivaNor.Company.HunterZT
{
    public partial class Default : System.Web.UI.Page
    {
        #region 分页参数
        /// <summary>
        /// Rows per page passed to Paginator; RecordCount and PageCount below are filled by that
        /// call.
        /// </summary>
        public int PageSize = 20;
        Class1 c1 = new Class1();
        public string paging;
        public int RecordCount;
        public int PageCount;
        #endregion
        
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin();
            #region 查看猎头

            if (c1.q("action") == "lookhunter")
            {
                string hid = c1.q("hid");
                // hid is parsed with int.Parse, so a non-numeric value throws.
                BrivaNor.Code.Hunter_Person hp = new BrivaNor.Code.Hunter_Person(int.Parse(hid));
                c1.JsonWrite(0, hp.phone + "<br />" + hp.email);
            }
            #endregion
            if (c1.q("action") == "hs")
            {
                string status = c1.F("status");
                string id = c1.F("id");
                string hid = c1.F("hid");
                // Ownership is checked before anything changes, so a record outside this company
                // gets only the failure reply.
                if (!IsOwnRecord(int.Parse(id), hid))
                {
                    c1.JsonWrite(1, "操作失败");
                    return;
                }
                Hunter_ztTable t = new Hunter_ztTable(int.Parse(id));
                // The 10-gold reward is granted once per record, guarded by getMoney. The flag is
                // set on t and saved by the Update below, while the status itself is written on
                // every call.
                if (!t.getMoney)
                {
                    t.getMoney = true;
                    Qygoldmanage g = new Qygoldmanage();
                    g.GetModel_QyName(hid);
                    g.Amount = 10;
                    // RemainAmount becomes the balance loaded for hid plus this award, e.g. 50
                    // becomes 60.
                    g.RemainAmount += g.Amount;
                    g.message = "您推荐的简历被企业选择了合适，奖励" + g.Amount + "点金币";
                    g.personid = 0;
                    g.hunterType = 0;
                    g.Add();
                }
                t.status = int.Parse(status);
                t.Update();
                c1.JsonWrite(0, "操作完成");
            }
            //面试处理
            if (c1.q("action") == "ms")
            {
                string status = c1.F("status");
                string id = c1.F("id");
                string hid = c1.F("hid");
                if (!IsOwnRecord(int.Parse(id), hid))
                {
                    c1.JsonWrite(1, "操作失败");
                    return;
                }
                Hunter_ztTable t = new Hunter_ztTable(int.Parse(id));
                // Here the status, the flag and the 100-gold reward all sit inside the guard, so a
                // repeated call for the same record changes nothing but still replies with
                // success.
                if (!t.getCallMoney)
                {
                    t.getCallMoney = true;
                    t.status = int.Parse(status);
                    t.Update();
                    Qygoldmanage g = new Qygoldmanage();
                    g.GetModel_QyName(hid);
                    g.Amount = 100;
                    g.RemainAmount += g.Amount;
                    g.message = "您推荐的简历被企业选择了合适并确认面试，奖励" + g.Amount + "点金币，再接再厉！";
                    g.personid = 0;
                    g.addgoldtime = DateTime.Now;
                    g.hunterType = 0;
                    g.Add();
                }
                c1.JsonWrite(0, "操作完成");
            }
            BrivaNor.BLL.Company.Account.CheckIfNeedFinishDetails();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Recruitment;
            if (!IsPostBack)
            {
                BindCtrls();
            }
        }
        private bool IsOwnRecord(int id, string hid)
        {
            int count;
            int pages;
            // The company name comes from the CompanyUser cookie. Single quotes in it and in hid
            // are doubled before each is placed between quotes, while id is an int.
            string where = "zt.id = " + id
                + " and zt.qyname='" + Request.Cookies["CompanyUser"]["name"].Replace("'", "''") + "'"
                + " and hp.id='" + (hid ?? "").Replace("'", "''") + "'";
            // One row from page 1 is enough: any row means the record id, this company and this
            // hunter all match.
            DataTable dt = Paginator.MyExecutePage("zt.id", "hunter_ztTable zt join Hunter_Person hp on (hp.id=zt.HunterID)", where, "zt.id", "zt.id desc", 1, 1, out count, out pages);
            return dt != null && dt.Rows.Count > 0;
        }

        private void BindCtrls()
        {
            #region 分页参数
            // The page defaults to 1 when the page query value is absent or empty.
            int PageIndex = String.IsNullOrEmpty(Request.QueryString["page"]) ? 1 : int.Parse(c1.q("page"));
            string str_Where = c1.q("s") ?? "";
            string d1 = "zt.qyname='" + Request.Cookies["CompanyUser"]["name"].Replace("'", "''") + "'";
            // A non-empty s value is parsed as an int and added as a status filter.
            if (str_Where != "")
            {
                d1 += " and zt.status = " + int.Parse(str_Where);
            }
            #endregion

            int? status = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("s", Request, Server);

            #region 输出数据
            // Joins each of this company's recommendation rows to willjob, Person_Basemeans,
            // invite_info and Hunter_Person, newest id first.
            System.Data.DataTable Dt = Paginator.MyExecutePage("pb.realname, pb.workhis, pb.sex, zt.*,  zt.id as ztid, ii.zpzw, hp.username", "hunter_ztTable zt join willjob w on (zt.person=w.id) join Person_Basemeans pb on (pb.pname=w.pname) join invite_info ii on (ii.id=zt.inviteID) join Hunter_Person hp on (hp.id=zt.HunterID)", d1, "zt.id", "zt.id desc", PageIndex, PageSize, out RecordCount, out PageCount);
            ItemList.DataSource = Dt;
            ItemList.DataBind();
            if (Dt.Rows.Count > 0)
            {
                Panel_data.Visible = true;
                if (PageCount > 0)
                {
                    Pager1.NumTotal = RecordCount;
                    Pager1.CurrentPage = PageIndex < 1 ? 1 : PageIndex;
                    Pager1.MaxPage = PageCount;
                }
                else
                {
                    Pager1.Visible = false;
                }
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
            else
            {
                // With no rows, the no-data panel is turned on and the data panel is left as it
                // was.
                Panel_nodata.Visible = true;
            }
            #endregion
        }
    }
}
