/*
 * Serves an admin page that lists companies from Company_Basemeans joined to Company_Login, with
 * filters, and also runs one-off actions on a single company picked by the "Action" value.
 * Page_Load first fills the filter option lists, reads the admin cookie and checks purview. It
 * then runs any matching action: some update rows and send the browser back to Session["url"],
 * while others hide the manage panel, show an editing panel and return early. Otherwise it builds
 * the WHERE text in c_sql, pages the results into RP1 and saves the current URL in Session["url"]
 * for later redirects. Postback handlers run after Page_Load and use the fields it has set, such
 * as pname, session and s_check. The per-row helpers build HTML for the bound rows through Eval.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using ClassLibrary1;
using System.Data.SqlClient;
using static ClassLibrary1.strClass;
using BrivaNor.Code;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Model.Company.Account;

namespace BrivaNor.Admin.Company
{
    using Money = BrivaNor.BLL.Company.Money;
    public partial class Profiles : Code.usercenter_Admin
    {
        /// <summary>
        /// Option lists for the filter menus, each holding value/label pairs. They are instance
        /// fields, so Page_Load fills them again on every request. The values in dh match the cases
        /// of the switch on "type", and the values in dh2 match the cases of the switch on "zt".
        /// </summary>
        public List<dhClass> dh = new List<dhClass>();
        public List<dhClass> dh2 = new List<dhClass>();
        public List<dhClass> yz = new List<dhClass>();
        public List<dhClass> logo = new List<dhClass>();
        public List<dhClass> day = new List<dhClass>();
        public List<dhClass> Agent = new List<dhClass>();
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        /// <summary>
        /// Public fields set by Page_Load for the action being run. pname first comes from
        /// q("pname"), but the zwCount branch later sets it to the baotimetype text. The Team
        /// branch sets qyname, piczp, famous and baotimetype from the joined row.
        /// </summary>
        public string usergold, qyname, pname, piczp, famous, baotimetype;
        public int qyGold, qyCountGold;
        public string isPast;
        /// <summary>
        /// session is the admin name from the AdminUser cookie. s_check is the posted checkbox
        /// list. Pruview is the region list, or "-1" when there is none. c_sql collects the WHERE
        /// clause text for the paged list query.
        /// </summary>
        string session, s_check, Pruview, c_sql;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // 企业
            dh.Add(new dhClass("", "所有企业"));
            // Values "1" and "2" filter on t1.isPast, "7" filters on famous = 0, and
            // "yue"/"ji"/"nian" match text inside t2.baotimetype. The empty value falls to the
            // default branch of the "type" switch.
            dh.Add(new dhClass("1", "通过审核"));
            dh.Add(new dhClass("2", "未通过审核"));
            dh.Add(new dhClass("7", "免费普通企业"));
            dh.Add(new dhClass("yue", "包月企业"));
            dh.Add(new dhClass("ji", "包季企业"));
            dh.Add(new dhClass("nian", "包年企业"));
            // 营业执照
            yz.Add(new dhClass("", "不限"));
            yz.Add(new dhClass("0", "未上传营业执照"));
            yz.Add(new dhClass("1", "已上传营业执照"));
            // logo
            logo.Add(new dhClass("", "不限"));
            logo.Add(new dhClass("0", "未上传Logo"));
            logo.Add(new dhClass("1", "已上传Logo"));
            // 推荐图招
            dh2.Add(new dhClass("", "不限"));
            // "5" and "6" select companies whose piczp or famous is 2 and whose overtime has not
            // passed; these are the values set by the APic and Afamous actions. "3" and "3_1"
            // check for the value 1. "baodaoqi" and "tjzpdaoqi" select expired serverTime or
            // overtime.
            dh2.Add(new dhClass("6", "知名企业"));
            dh2.Add(new dhClass("5", "图招企业"));
            dh2.Add(new dhClass("3_1", "申请推荐"));
            dh2.Add(new dhClass("3", "申请图招"));
            dh2.Add(new dhClass("baodaoqi", "包月/季/年到期"));
            dh2.Add(new dhClass("tjzpdaoqi", "推荐/图招到期"));
            // 注册时间
            day.Add(new dhClass("", "所有"));
            // Each value is a day count compared with datediff further down. "366" is the only one
            // that tests for more than 365 days rather than up to the given count.
            day.Add(new dhClass("1", "一天内"));
            day.Add(new dhClass("3", "三天内"));
            day.Add(new dhClass("7", "一周内"));
            day.Add(new dhClass("30", "一月内"));
            day.Add(new dhClass("183", "半年内"));
            day.Add(new dhClass("365", "一年内"));
            day.Add(new dhClass("366", "一年外"));
            // 代理
            Agent.Add(new dhClass("", "所有"));
            // Only agent values 0 and 1 can be filtered on. The agent() helper also displays -1,
            // but no option here selects it.
            Agent.Add(new dhClass("0", "申请代理商"));
            Agent.Add(new dhClass("1", "已是代理商"));

            // When several checkboxes share the name "checkbox", the request returns their values
            // joined by commas, for example "4,9,12". isPast_Yes_Click, isPast_No_Click and
            // del_Button_Click split this string.
            s_check = Request["checkbox"];
            pname = q("pname");
            // Region's result becomes the region filter applied to the list query. If it returns
            // "-1", no qyfromID restriction is added. Both reads index the AdminUser cookie, which
            // must be present in the request.
            Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            session = Request.Cookies["AdminUser"].Values["name"];
            // When Exists_Purview returns true for code "13", NoPurview is called and nothing else
            // in Page_Load runs. The later actions repeat this pattern with their own codes.
            if (CA.Exists_Purview(session, "13")) { NoPurview(); return; }

            // Reads id and agent from the posted form, and int.Parse throws if either is missing
            // or not numeric. No return follows JsonWrite, so Page_Load goes on to the checks
            // below.
            if (q("action") == "dls") {
                new BrivaNor.Code.Company_Basemeans(int.Parse(Request.Form["id"])) { agent = int.Parse(Request.Form["agent"].ToString()) }.Update();
                JsonWrite(1, "修改完成");
            }

            if (q("Action") == "Afamous") {
                if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
                if (q("Sure") == "1") {
                    string by = "2".ToString();
                    // Setting famous to 2 with overtime 30 days ahead makes the company match the
                    // zt "6" filter (famous = 2 and overtime > getdate()) until that time passes.
                    // After that, F5AllCompany resets famous to 0. The time is written into the
                    // SQL as text using DateTime's default string format.
                    ExecuteForCompany("update [Company_Basemeans] set famous=" + by + ", up_time=getdate(), overtime='" + System.DateTime.Now.AddDays(30) + "' where pname = @pname;", q("pname"));
                    JsWindows("已经设置为知企", Session["url"].ToString());
                } else {
                    string by = "0".ToString();
                    // Cancelling only resets famous; overtime is left as it was.
                    ExecuteForCompany("update [Company_Basemeans] set famous=" + by + ", up_time=getdate() where pname = @pname;", q("pname"));
                    JsWindows("已经取消知企", Session["url"].ToString());
                }
            }

            if (q("Action") == "APic") {
                if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
                if (q("Sure") == "1") {
                    // piczp = 2 with an unexpired overtime is what the zt "5" filter selects.
                    // AddMonths(1) keeps the day of the month, clamped to the month's length, so
                    // the period lasts 28 to 31 days rather than a fixed 30.
                    ExecuteForCompany("update [Company_Basemeans] set piczp=" + "2" + ", overtime='" + System.DateTime.Now.AddMonths(1) + "' where pname = @pname", q("pname"));
                    JsWindows("已经设置为图招企业", Session["url"].ToString());
                } else {
                    // Only piczp is reset here; overtime stays unchanged.
                    ExecuteForCompany("update [Company_Basemeans] set piczp=" + "0" + " where pname = @pname", q("pname"));
                    JsWindows("已经取消图招", Session["url"].ToString());
                }
            }

            if (q("Action") == "dl") {
                // The company name is URL-decoded before Signin is called. The return stops the
                // list from being built, because the browser is sent to /company.
                BrivaNor.BLL.Company.Account.Signin(Server.UrlDecode(q("pn")));
                JsWindows("您已经申请代理该企业进行后台管理和操作，请回到主页开始执行动作。", "/company");
                return;
            }

            if (q("Action") == "baotime") {
                if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
                // Company_Login rows are found by qyname. The list query joins on t1.pname =
                // t2.qyname, so the same company value is bound to @pname here.
                ExecuteForCompany("update Company_Login set baotimetype='普通服务',baotime='0',baocount='3' where qyname=@pname", q("pname"));
                JsWindows("已取消当前企业的状态。", Session["url"].ToString());
            }

            if (q("Action") == "isPast") {
                if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
                string Sql;
                // Rows[0] throws if no company has this pname. The current isPast value decides
                // which way the toggle goes.
                DataRow dr = DbHelper.ExecuteTable(CommandType.Text, "select isPast from Company_Basemeans where pname=@pname", new SqlParameter("@pname", pname ?? "")).Rows[0];
                isPast = dr[0].ToString();
                // Only "0" switches the company to 1. Any other stored value, including "1" or an
                // empty string from NULL, switches it to 0. Both tables are updated in one batch
                // that shares the @pname parameter.
                if (isPast == "0") {
                    Sql = "update [Company_Basemeans] set isPast=" + "1" + " where pname=@pname;update [Company_Login] set isPast=" + "1" + " where qyname=@pname";
                } else {
                    Sql = "update [Company_Basemeans] set isPast=" + "0" + " where pname=@pname;update [Company_Login] set isPast=" + "0" + " where qyname=@pname";
                }
                ExecuteForCompany(Sql, pname);
                JsWindows("审核提交成功", Session["url"].ToString());
            }

            if (q("Action") == "F5AllCompany") {
                try {
                    // One batch runs three updates. It resets packages whose serverTime has
                    // passed, clears piczp and famous where overTime has passed, and sets hot and
                    // Height to 1 in invite_info rows that are past their overtime. Any exception
                    // is caught and shown as a message.
                    string sql = "update Company_Login set baotimeType='普通服务', baoTime=1, baoCount=3 where serverTime < getdate();update Company_Basemeans set piczp=" + "0" + ", famous=" + "0" + " where overTime < getdate();update invite_info set hot=" + "1" + ", Height=" + "1" + " where overtime < getdate()";
                    MysqlExecute(sql);
                    JsWindows("已成功刷新所有过期企业信息状态及职位。", "Profiles.aspx");
                } catch { JsWindows("出现异常，请联系管理员。", "Profiles.aspx"); }
            }

            // Shows the panel for editing the post count. No return follows, so the company list
            // below is still built.
            if (q("Action") == "zwCount") {
                if (CA.Exists_Purview(session, "14")) { NoPurview(); return; }
                manage.Visible = false;
                zwCountPanel.Visible = true;
                qyname = q("p");
                // baoCount is loaded only on the first request. On postback the textbox keeps what
                // the admin typed, and zwCountButton_Click saves that value.
                if (!IsPostBack) {
                    using (SqlDataReader ds = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select baotimetype, baoCount from Company_Login where qyname=@qyname", new System.Data.Common.DbParameter[] { new SqlParameter("@qyname", qyname ?? "") })) {
                        if (ds.Read()) {
                            // From here on pname holds the package type, not the company name, for
                            // the rest of this request.
                            pname = ds["baotimetype"].ToString();
                            zwCountText.Text = ds["baoCount"].ToString();
                        }
                    }
                }
            }

            if (q("Action") == "Del") {
                if (CA.Exists_Purview(session, "15")) { NoPurview(); return; }
                // Deletion is done by Company.Delete using the url value "pn". The browser is then
                // redirected to the list URL saved by an earlier request.
                BrivaNor.BLL.Company.Company.Delete(q("pn"));
                Response.Redirect(Session["url"].ToString());
            }

            if (q("Action") == "Addgold") {
                if (CA.Exists_Purview(session, "14")) { NoPurview(); return; }
                string copyright = HHLimit.Command.s_copyright();
                // The recharge button is enabled only when s_copyright returns a non-empty string
                // that does not contain "未"; otherwise it keeps its markup state.
                if (!string.IsNullOrEmpty(copyright) && !copyright.Contains("未")) {
                    AddGold_Button.Enabled = true;
                }
                // The isnull wrapper turns "no matching rows" into 0, so the cast never receives
                // DBNull. Only rows with isaddmoney = 1 count toward the total.
                qyCountGold = (int)DbHelper.ExecuteScalar(CommandType.Text, "select isnull((select sum(amount) from qygoldmanage where qyname=@pname and isaddmoney=1),0)", new System.Data.Common.DbParameter[] { new SqlParameter("@pname", pname ?? "") });
                // Shows the 100 newest gold records for this company, newest id first. The left
                // join adds the company's display name as companyname.
                string addgoldSql = "select top 100 a.*, c.qyname AS companyname from qygoldmanage a left join Company_Basemeans c on (a.qyname=c.pname) where a.qyname=@pname order by a.id desc";
                DataTable addgoldls = DbHelper.ExecuteTable(CommandType.Text, addgoldSql, new SqlParameter("@pname", pname ?? ""));
                addgoldList.DataSource = addgoldls.DefaultView;
                addgoldList.DataBind();

                manage.Visible = false;
                Addgold.Visible = true;
                l_remain_amount.Text = Money.GetRemainAmount(pname).ToString();
                l_company_name.Text = BrivaNor.BLL.Company.Account.GetCompanyNameByUsername(pname);
                // Returning here skips the list query and the update of Session["url"].
                // Session["url"] therefore still points at the list the admin came from, and
                // AddGold_Button_Click redirects back there. EditPwd, EditMessage and mb follow
                // the same pattern.
                return;
            }

            if (q("Action") == "EditPwd") {
                if (CA.Exists_Purview(session, "14")) { NoPurview(); return; }
                manage.Visible = false;
                // Label1 receives the company's pname, which Button2_Click later reads as the
                // username whose password is changed.
                SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select * from Company_Basemeans where pname=@pname", new System.Data.Common.DbParameter[] { new SqlParameter("@pname", q("pname") ?? "") });
                if (dr.Read()) {
                    Label1.Text = dr["pname"].ToString();
                    Label2.Text = dr["qyname"].ToString();
                    Label3.Text = dr["qytype"].ToString();
                    Label4.Text = dr["qydizhi"].ToString();
                }
                // The reader is closed and disposed by hand because it is not wrapped in a using
                // block.
                dr.Close();
                dr.Dispose();

                EditPwd.Visible = true;
                return;
            }

            if (q("Action") == "EditMessage") {
                if (CA.Exists_Purview(session, "14")) { NoPurview(); return; }
                manage.Visible = false;
                // Convert.ToInt32 returns 0 for a null string, so a missing id looks up id 0.
                // MyListDDLTree is called on every request, before the first-load block.
                int ID = Convert.ToInt32(q("id"));
                MyListDDLTree(0, "FromTree", DropDownList3);
                // The fields are filled only on the first request, so edited values posted back
                // reach EditMessageButton_Click unchanged. Setting SelectedValue throws if the
                // stored value is not among the list's items.
                if (!IsPostBack) {
                    DropDownList2.DataSource = MyDataSet("select * from [TradeTree]", "TradeTable").Tables[0].DefaultView;
                    DropDownList2.DataTextField = "name";
                    DropDownList2.DataValueField = "name";
                    DropDownList2.DataBind();
                    // ID is an int, so only a number is joined into this query.
                    SqlDataReader dr = MyDataReader("select * from [Company_Basemeans] where id=" + ID);
                    if (dr.Read()) {
                        ddl_color.SelectedValue = dr["color"].ToString();
                        TextBox3.Text = dr["qyname"].ToString();
                        TextBox4.Text = dr["qyname_en"].ToString();
                        TextBox5.Text = dr["yyzz"].ToString();
                        DropDownList1.SelectedValue = dr["qytype"].ToString();
                        DropDownList2.SelectedValue = dr["qyhy"].ToString();
                        DropDownList3.SelectedValue = dr["qyfromid"].ToString();
                        TextBox6.Text = dr["qymoney"].ToString();
                        TextBox7.Text = dr["qyfrdb"].ToString();
                        RadioButtonList1.SelectedValue = dr["qyrycount"].ToString();
                        TextBox8.Text = dr["qycltime"].ToString();
                        TextBox9.Text = dr["qyjj"].ToString();
                        TextBox10.Text = dr["qylxbm"].ToString();
                        TextBox11.Text = dr["qylxr"].ToString();
                        TextBox12.Text = dr["qylxrzw"].ToString();
                        TextBox13.Text = dr["qylxmobile"].ToString();
                        TextBox14.Text = dr["qyqq"].ToString();
                        TextBox15.Text = dr["qyemail"].ToString();
                        TextBox16.Text = dr["qycz"].ToString();
                        TextBox17.Text = dr["qydizhi"].ToString();
                        TextBox18.Text = dr["qyhttp"].ToString();
                    }
                    dr.Close();
                    dr.Dispose();
                }
                EditMessage.Visible = true;
                return;
            }

            // 管理企业模板
            if (q("Action") == "mb") {
                manage.Visible = false;
                mb.Visible = true;
                // Lists only the skins whose id is below 100.
                string sql = "select Company_Skin_ID as SkinID,Title, TemplateFloder from Company_Skin where Company_Skin_ID<100";
                DataTable ls = MyDataSet(sql, "BrivaNor_Company_Skin_Power").Tables[0];
                Repeater1.DataSource = ls;
                Repeater1.DataBind();
                return;
            }
            // 设定企业模板
            if (!string.IsNullOrEmpty(Request["setskin"])) {
                // Convert.ToInt32 throws on a non-numeric setskin or id. This branch does not
                // return, so the list is still built after the message.
                int id = Convert.ToInt32(Request["setskin"]);
                string sqlString = "update Company_Basemeans set Company_Skin_ID =" + id + " where id='" + Convert.ToInt32(q("id")) + "'";
                MysqlExecute(sqlString);
                JsWindows("模板修改成功");
            }
            string sqlDays;
            // Every branch, including the default "pname <> ''", gives a complete condition.
            // Because of that, each later filter can simply append " and ...".
            switch (q("type")) {
                case "1": c_sql = "t1.isPast=" + "1" + " "; break;
                case "2": c_sql = "t1.isPast=" + "0" + " "; break;
                case "7": c_sql = "famous = " + "0" + " "; break;
                case "yue": c_sql = "t2.baotimetype like '%包月%'"; break;
                case "ji": c_sql = "t2.baotimetype like '%包季%'"; break;
                case "nian": c_sql = "t2.baotimetype like '%包年%'"; break;
                default: c_sql = "pname <> ''"; break;
            }
            if (q("zt") != null) {
                switch (q("zt")) {
                    // An unknown or empty zt adds nothing to the condition.
                    case "3": c_sql += " and t1.piczp = " + "1" + " "; break;
                    case "3_1": c_sql += " and t1.famous = " + "1" + " "; break;
                    case "baodaoqi": c_sql += " and t2.serverTime < getdate()"; break;
                    case "tjzpdaoqi": c_sql += " and t1.overtime < getdate()"; break;
                    case "5": c_sql += " and piczp = " + "2" + " and overtime > getdate()"; break;
                    case "6": c_sql += " and famous = " + "2" + " and overtime > getdate()"; break;
                }
            }
            // Only integer entries of Pruview are kept by ToIdList. For example, "3, x,12" becomes
            // "3,12" inside the in (...) list.
            if (Pruview != "-1") { c_sql = c_sql + " and qyfromID in (" + ToIdList(Pruview) + ")"; }
            // The "tjzpdaoqi" filter measures day ranges from overtime; every other zt value
            // measures from serverTime.
            if (q("zt") == "tjzpdaoqi") { sqlDays = "overtime"; } else { sqlDays = "serverTime"; };
            if (q("day") != null) {
                switch (q("day")) {
                    // datediff(day, col, getdate()) counts the day boundaries crossed between col
                    // and now. A time of 23:00 yesterday checked at 01:00 today gives 1, so it
                    // passes "<= 1". Future dates give negative counts, so they also pass these
                    // "<=" tests.
                    case "1": c_sql = c_sql + " and datediff(day," + sqlDays + ",getdate()) <= 1"; break;
                    case "3": c_sql = c_sql + " and datediff(day," + sqlDays + ",getdate()) <= 3"; break;
                    case "7": c_sql = c_sql + " and datediff(day," + sqlDays + ",getdate()) <= 7"; break;
                    case "30": c_sql = c_sql + " and datediff(day," + sqlDays + ",getdate()) <= 30"; break;
                    case "183": c_sql = c_sql + " and datediff(day," + sqlDays + ",getdate()) <= 183"; break;
                    case "365": c_sql = c_sql + " and datediff(day," + sqlDays + ",getdate()) <= 365"; break;
                    case "366": c_sql = c_sql + " and datediff(day," + sqlDays + ",getdate()) > 365"; break;
                }
            }
            if (q("zz") != null) {
                switch (q("zz")) {
                    case "0": c_sql += " and (yyzz is null or yyzz = '')"; break;
                    case "1": c_sql += " and (yyzz is not null and yyzz != '')"; break;
                }
            }
            if (q("logo") != null) {
                switch (q("logo")) {
                    case "0": c_sql += " and (qyimg is null or qyimg = '')"; break;
                    // With "1", the placeholder name 'nologo.gif' does not count as an uploaded
                    // logo.
                    case "1": c_sql += " and (qyimg is not null and qyimg !='' and qyimg != 'nologo.gif')"; break;
                }
            }
            if (q("agent") != null) {
                switch (q("agent")) {
                    case "0": c_sql += " and agent=0"; break;
                    case "1": c_sql += " and agent=1"; break;
                }
            }
            // PageSize fixes 30 rows per page. A missing "Page" value converts to 0. MyExecutePage
            // fills RecordCount and MaxPerPage, which wzPagination then uses to build the pager.
            int PageSize = 30, MaxPerPage = 0, RecordCount = 0;
            int CurrentPage = Convert.ToInt32(Request.QueryString["Page"]);
            // Selecting * over the join exposes columns from both tables to the row helpers:
            // overtime and yyzz come from Company_Basemeans, and serverTime comes from
            // Company_Login.
            RP1.DataSource = Paginator.MyExecutePage("*", "Company_Basemeans as t1 LEFT JOIN Company_Login as t2 on(t1.pname = t2.qyname)", c_sql, "t1.id", "t1.id desc", CurrentPage, PageSize, out RecordCount, out MaxPerPage).DefaultView;
            RP1.DataBind();
            paging.InnerHtml = Paginator.wzPagination(CurrentPage, MaxPerPage, RecordCount);

            // The URL is saved only when Page_Load gets this far. Actions that run on later
            // requests use it to send the admin back to this filtered page.
            Session["url"] = Request.Url.ToString();
            // The Team panel is set up after the list has been built and Session["url"] saved, so
            // its redirects return to the Team URL itself.
            if (q("Action") == "Team") {
                if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
                Team_Panel.Visible = true;
                manage.Visible = false;
                start_time.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
                // The right join starts from Company_Login, and Rows[0] throws if no row matches
                // the pname.
                DataRow dr = DbHelper.ExecuteTable(CommandType.Text, "select t1.pname, t1.qyname, t1.piczp, t1.famous, t2.baotimetype, t2.serverTime from Company_Basemeans t1 right join Company_Login t2 on (t1.pname = t2.qyname) where pname=@pname", new SqlParameter("@pname", q("pname") ?? "")).Rows[0];
                pname = dr["pname"].ToString();
                qyname = dr["qyname"].ToString();
                // The stored piczp and famous integers are cast to their enums, and their
                // description text is what gets displayed.
                piczp = EnumHelper.GetEnumDescription((BrivaNor.Model.Company.Account.Enums.ImageRecruitment)Convert.ToInt32(dr["piczp"]));
                famous = EnumHelper.GetEnumDescription((BrivaNor.Model.Company.Account.Enums.FamousType)Convert.ToInt32(dr["famous"]));
                baotimetype = dr["baotimetype"].ToString();
                qyGold = Money.GetRemainAmount(pname);
                if (!IsPostBack) {
                    // end_time gets only the date part of serverTime, the text before the first
                    // space. It is set only on the first request so that a date chosen by the
                    // admin survives the postback.
                    end_time.Text = dr["serverTime"].ToString().Split(' ')[0];
                    DataTable ds = MyDataSet("select * from team order by id asc", "Team").Tables[0];
                    if (ds.Rows.Count > 0) {
                        for (int i = 0; i < ds.Rows.Count; i++) {
                            // Each item's text starts with team_famous, then "-", team_pic, "-[",
                            // team_name. Team_Button_Click splits this text on '-' and uses parts
                            // [0] and [1] to choose what to update. The item value is the team id.
                            Team_DDL.Items.Add(new ListItem(ds.Rows[i]["team_famous"].ToString() + "-" + ds.Rows[i]["team_pic"].ToString() + "-[" + ds.Rows[i]["team_name"].ToString() + "] 所需费用为：<span class='style4'>" + ds.Rows[i]["up_money"].ToString() + "</span>", ds.Rows[i]["id"].ToString()));
                        }
                    }
                }
                return;
            }
        }

        private static void ExecuteForCompany(string sql, string companyName)
        {
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, new System.Data.Common.DbParameter[] { new SqlParameter("@pname", companyName ?? "") });
        }

        /// <summary>
        /// Splits on commas, trims each part and keeps only the parts that parse as int. For
        /// example, null gives an empty string and "5, a ,7" gives "5,7".
        /// </summary>
        private static string ToIdList(string value)
        {
            List<string> ids = new List<string>();
            foreach (string part in (value ?? "").Split(','))
            {
                int n;
                if (int.TryParse(part.Trim(), out n)) { ids.Add(n.ToString()); }
            }
            return string.Join(",", ids);
        }

        #region // 判断企业是否有营
        /// <summary>
        /// Must be called while a row is being data-bound, since it reads the row through Eval. It
        /// returns a plain "no image" icon when yyzz is empty; otherwise it returns an icon linked
        /// to the URL from ShowBusinessLicense.
        /// </summary>
        public string yyzz()
        {
            if (string.IsNullOrEmpty(Eval("yyzz").ToString()))
            {
                return "<img src=\"../images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传营业执照\" />";
            }
            else
            {
                return "<a href=\"" + FileManage.ShowBusinessLicense(Eval("yyzz").ToString()) + "\" target=_blank><img border=0 src=\"../images/img.gif\" width=\"13\" height=\"13\" title=\"已上传营业执照\" /></a>";
            }
        }
        #endregion

        #region // 判断Logo存在与否
        /// <summary>
        /// Both an empty value and 'nologo.gif' are treated as having no logo, matching the "1"
        /// logo filter's exclusion.
        /// </summary>
        public string qyimgLogo()
        {
            string logo = Eval("qyimg").ToString();
            if (string.IsNullOrEmpty(logo) || logo == "nologo.gif")
            {
                return "<img src=\"../images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传企业图招Logo\" />";
            }
            else
            {
                return "<a href=\"" + FileManage.ShowLogo(Eval("qyimg").ToString()) + "\" target=_blank><img border=0 src=\"../images/img.gif\" width=\"13\" height=\"13\" title=\"已上传企业图招Logo\" /></a>";
            }
        }
        #endregion

        #region // 显示过期时间，根据时间判断状态
        /// <summary>
        /// Parses the row's serverTime. Dates already past are shown in red, others in green. NULL
        /// gives an empty string that fails to parse, and the catch then returns the error text.
        /// </summary>
        public string bao_guoqi()
        {
            try
            {
                DateTime serverTime = DateTime.Parse(Eval("serverTime").ToString());
                if (serverTime < DateTime.Now)
                {
                    return "<span style='color:red; font-size:14px;'>" + serverTime.ToShortDateString() + "</span>";
                }
                else
                {
                    return "<span style='color:#5EBB00; font-size:14px;'>" + serverTime.ToShortDateString() + "</span>";
                }
            }
            catch
            {
                return "<span style='color:red; font-size:14px;'>ServerTime异常</span>";
            }
        }
        /// <summary>
        /// An empty overtime returns its own message before any parsing, so only text that is
        /// present but cannot be parsed reaches the catch.
        /// </summary>
        public string tjtz_guoqi()
        {
            try
            {
                string overtime = Eval("overtime").ToString();
                if (!string.IsNullOrEmpty(overtime))
                {
                    DateTime overTime = DateTime.Parse(overtime);
                    if (overTime < DateTime.Now)
                    {
                        return "<span style='color:red; font-size:14px;'>" + overTime.ToShortDateString() + "</span>";
                    }
                    else
                    {
                        return "<span style='color:#5EBB00; font-size:14px;'>" + overTime.ToShortDateString() + "</span>";
                    }
                }
                return "<span style='color:red;'>无基本资料</span>";
            }
            catch
            {
                return "<span style='color:red;'>overtime异常</span>";
            }
        }
        #endregion

        #region // 企业QQ
        /// <summary>
        /// Values shorter than 5 characters count as not filled in; for example, "1234" shows the
        /// note instead of a link. Otherwise the value is placed into the messaging link and the
        /// status image URL.
        /// </summary>
        public string RP1_qyqq()
        {
            string qyqq = Eval("qyqq").ToString();
            if (string.IsNullOrEmpty(qyqq) || qyqq.Length < 5)
            {
                return "<span style='color:#3596E3;'>未填写QQ。</span>";
            }
            else
            {
                return "<a target='blank' href='tencent://message/?uin=" + qyqq + "&Site=" + Application["PageTitle"] + "&Menu=yes'><img border='0' src='http://wpa.qq.com/pa?p=1:" + qyqq + ":9'></a>";
            }
        }
        #endregion

        /// <summary>
        /// Runs after Page_Load, so pname has already been set from q("pname"). Convert.ToInt32
        /// throws on a blank or non-numeric amount. The description is the fixed prefix followed by
        /// the formatted remark.
        /// </summary>
        protected void AddGold_Button_Click(object sender, EventArgs e)
        {
            string desc = "【人工充值】" + MyFormatstr(goldshow.Text);
            Money.AddCheckOutRecord(pname, Convert.ToInt32(addgolddl.Text.Trim()), desc);
            JsWindows("充值成功", Session["url"].ToString());
        }
        protected void Back_Button_Click(object sender, EventArgs e)
        {
            Response.Redirect("Profiles.aspx", true);
        }

        /// <summary>
        /// Label1 holds the pname that the EditPwd branch loaded. The new password is trimmed
        /// before ChangePassword is called.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            string username = Label1.Text.Trim();
            string password = TextBox2.Text.Trim();
            BrivaNor.BLL.Company.Account.ChangePassword(username, password);
            JsWindows("修改成功", Session["url"].ToString());
        }
        protected void searchButton_Click(object sender, EventArgs e)
        {
            Response.Redirect("../Admin_searchCompany2.aspx?search=" + Server.UrlEncode(MyFormatstr(searchText.Text)), true);
        }

        /// <summary>
        /// ID is read again from q("id"), so it is the row the EditMessage branch loaded. qyfrom
        /// stores the selected item's text and qyfromid stores its value.
        /// </summary>
        protected void EditMessageButton_Click(object sender, EventArgs e)
        {
            int ID = Convert.ToInt32(q("id"));
            string qyname, qyname_en, yyzz, qyfrom, qyfromid, qymoney, qyfrdb, qyjj, qylxbm, qylxr, qylxrzw, qylxmobile, qyqq, qyemail, qycz, qydizhi, qyhttp, color;

            qyname = MyFormatstr(TextBox3.Text);
            color = ddl_color.SelectedValue;
            string qytype = DropDownList1.SelectedValue;
            string qyhy = DropDownList2.SelectedValue;
            string FromName = DropDownList3.SelectedItem.Text.Trim();
            string FromID = DropDownList3.SelectedValue;

            qyname_en = MyFormatstr(TextBox4.Text);
            yyzz = MyFormatstr(TextBox5.Text);
            string qyrycount = RadioButtonList1.SelectedValue;
            qymoney = MyFormatstr(TextBox6.Text);
            // Only the qyfrdb field is HTML-encoded on top of MyFormatstr.
            qyfrdb = Server.HtmlEncode(MyFormatstr(TextBox7.Text));
            string qycltime = MyFormatstr(TextBox8.Text);
            qyjj = MyFormatstr(TextBox9.Text);
            qylxbm = MyFormatstr(TextBox10.Text);
            qylxr = MyFormatstr(TextBox11.Text);
            qylxrzw = MyFormatstr(TextBox12.Text);
            qylxmobile = MyFormatstr(TextBox13.Text);
            qyqq = MyFormatstr(TextBox14.Text);
            qyemail = MyFormatstr(TextBox15.Text);
            qycz = MyFormatstr(TextBox16.Text);
            qydizhi = MyFormatstr(TextBox17.Text);
            qyhttp = MyFormatstr(TextBox18.Text);
            // All text fields are written as quoted strings. ID is an int, so the where clause
            // gets a plain number.
            string accessConnStr = "update Company_Basemeans set qyname='" + qyname + "',qyname_en='" + qyname_en + "',yyzz='" + yyzz + "',qytype='" + qytype + "',qyhy='" + qyhy + "',qyfrom='" + FromName + "',qyfromid='" + FromID + "',qymoney='" + qymoney + "',qyfrdb='" + qyfrdb + "',qyrycount='" + qyrycount + "',qycltime='" + qycltime + "',qyjj='" + qyjj + "',qylxbm='" + qylxbm + "',qylxr='" + qylxr + "',qylxrzw='" + qylxrzw + "',qylxmobile='" + qylxmobile + "',qyqq='" + qyqq + "',qyemail='" + qyemail + "',qycz='" + qycz + "',qydizhi='" + qydizhi + "',qyhttp='" + qyhttp + "',color='" + color + "' where id=" + ID;
            MysqlExecute(accessConnStr);
            JsWindows("个人基本资料修改成功！", Session["url"].ToString());
        }
        /// <summary>
        /// Rows[0] throws if the selected id has no team row. DateTime.Parse reads start_time,
        /// which Page_Load writes in yyyy-MM-dd format.
        /// </summary>
        protected void Team_DDL_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRow dr = DbHelper.ExecuteTable(CommandType.Text, "select up_time from team where id=@id", new SqlParameter("@id", Team_DDL.SelectedValue)).Rows[0];
            int upTime = int.Parse(dr["up_time"].ToString());
            // The end date is the start date plus the team's up_time in days; for example, an
            // up_time of 90 puts end_time 90 days after start_time.
            end_time.Text = DateTime.Parse(start_time.Text).AddDays(upTime).ToString("yyyy-MM-dd");
        }
        /// <summary>
        /// Index 0 counts as "nothing selected". ExistsGold must be 0 or more, meaning the balance
        /// covers the team's up_money. After that the selected text decides between the
        /// image-recruitment branch and the package change.
        /// </summary>
        protected void Team_Button_Click(object sender, EventArgs e)
        {
            if (Team_DDL.SelectedIndex <= 0) { JsWindows("付费类型必须选择", ""); return; }
            if (start_time.Text != "" && end_time.Text != "")
            {
                if (ExistsGold() >= 0)
                {
                    // Splitting the item text built in Page_Load gives [0] = team_famous and [1] =
                    // team_pic, so neither part may contain '-'.
                    string[] actionArrary = Team_DDL.SelectedItem.Text.Split('-');
                    //开通图招
                    if (actionArrary[1].Contains("图招"))
                    {
                        int t = 0;
                        // piczp becomes 2 only for the exact text "通过图招", and famous becomes 2
                        // only for "知企"; every other text leaves the value at 0.
                        if (actionArrary[1] == "未通过图招") { t = 0; }
                        else if (actionArrary[1] == "通过图招") { t = 2; }
                        else { t = 0; }
                        int n = 0;
                        if (actionArrary[0] == "普通") { n = 0; }
                        else if (actionArrary[0] == "知企") { n = 2; }
                        else { n = 0; }
                        // The company row is updated before the cost is recorded, and overtime is
                        // set to the chosen end date.
                        string baotime = "update Company_Basemeans set piczp=" + t + ",famous=" + n + ", up_time=getdate(), overtime=@overtime where pname=@pname;";
                        DbHelper.ExecuteNonQuery(CommandType.Text, baotime, new System.Data.Common.DbParameter[] { new SqlParameter("@overtime", end_time.Text.Trim()), new SqlParameter("@pname", pname ?? "") });
                        //扣费
                        string getUP_moneySql = "select * from [team] where id=@id";
                        SqlParameter getUpIdPara = new SqlParameter("@id", Team_DDL.SelectedValue);
                        // The cast to int needs up_money to be stored as an int column.
                        int UP_money = (int)DbHelper.ExecuteTable(CommandType.Text, getUP_moneySql, getUpIdPara).Rows[0]["up_money"];
                        string RechargeMsg = "";
                        Money.AddCostRecord(pname, UP_money, "身份修改为" + actionArrary[0] + " " + actionArrary[1], ref RechargeMsg);
                        JsWindows(qyname + " 已经成功升级为高级企业 类型为： " + actionArrary[0] + " " + actionArrary[1], Session["url"].ToString()); return;
                    }
                    //修改企业身份
                    string getRefundSql = "select * from [team] where id=@id";
                    SqlParameter getUpMoneyPara = new SqlParameter("@id", Team_DDL.SelectedValue);
                    DataTable refundTable = DbHelper.ExecuteTable(CommandType.Text, getRefundSql, getUpMoneyPara);
                    string existsSql = "select baotimetype from Company_Login where qyname=@pname";
                    using (SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, existsSql, new System.Data.Common.DbParameter[] { new SqlParameter("@pname", pname ?? "") }))
                    {
                        if (dr.Read())
                        {
                            // If the current baotimetype equals the team's team_pic text, the
                            // change is refused and no cost is recorded.
                            if (dr[0].ToString() == (string)refundTable.Rows[0]["team_pic"]) { JsWindows("您已经具备该身份", Session["url"].ToString()); return; }
                            //扣费
                            int UP_money = (int)refundTable.Rows[0]["up_money"];
                            string message = "【转换身份服务】" + refundTable.Rows[0]["team_name"];
                            string returnMsg = "";
                            //扣费成功
                            if (Money.AddCostRecord(pname, UP_money, message, ref returnMsg))
                            {

                                DataRow olddr = BrivaNor.BLL.Company.Account.GetAccountDetails(pname).Rows[0];
                                int zpcount = Convert.ToInt32(refundTable.Rows[0]["zpcount"]);
                                int up_time = Convert.ToInt32(refundTable.Rows[0]["up_time"]);
                                // lxfs_time adds up across changes, so an existing 10 plus a team
                                // value of 30 gives 40. baotime and baocount are replaced by the
                                // team's up_time and zpcount.
                                int lxfs_time = Convert.ToInt32(olddr["lxfs_time"]) + Convert.ToInt32(refundTable.Rows[0]["lxfs_time"]);
                                string updateSql = "update Company_Login set baotimetype=@baotimetype,baotime=" + up_time + ",baocount=" + zpcount + ",lxfs_time=" + lxfs_time + ",serverTime=@serverTime where qyname=@pname";
                                DbHelper.ExecuteNonQuery(CommandType.Text, updateSql, new System.Data.Common.DbParameter[] { new SqlParameter("@baotimetype", refundTable.Rows[0]["team_name"].ToString()), new SqlParameter("@serverTime", end_time.Text.Trim()), new SqlParameter("@pname", pname ?? "") });
                                // When tj is "1", famous becomes 2 with overtime set up_time days
                                // from now. When tz is "1", piczp is set the same way, so both
                                // flags share that overtime.
                                if (refundTable.Rows[0]["tj"].ToString() == "1")
                                {
                                    string by = "2".ToString();
                                    ExecuteForCompany("update Company_Basemeans set famous=" + by + ", overtime='" + System.DateTime.Now.AddDays((int)refundTable.Rows[0]["up_time"]) + "' where pname=@pname", pname);
                                }
                                if (refundTable.Rows[0]["tz"].ToString() == "1")
                                {
                                    ExecuteForCompany("update Company_Basemeans set piczp=" + "2" + ", overtime='" + System.DateTime.Now.AddDays((int)refundTable.Rows[0]["up_time"]) + "' where pname=@pname", pname);
                                }
                                JsWindows("身份转换完毕", Session["url"].ToString());
                            }
                            else { JsWindows(returnMsg, Session["url"].ToString()); return; }
                        }
                    }
                }
                else { JsWindows("企业点数不足，请充值后在进行操作", Session["url"].ToString()); }
            }
            else { JsWindows("时限不能为空", ""); }
        }
        /// <summary>
        /// Returns the balance left after paying the selected team's up_money, or -1 if it would be
        /// negative. For example, 100 - 150 gives -1, while 100 - 100 gives 0, which is still
        /// accepted.
        /// </summary>
        protected int ExistsGold()
        {
            int n = Money.GetRemainAmount(pname);
            string id = Team_DDL.SelectedValue; //付费类型
            int u = int.Parse(DbHelper.ExecuteTable(CommandType.Text, "select up_money from [Team] where id=@id", new SqlParameter("@id", id)).Rows[0]["up_money"].ToString());
            int sum = n - u;
            if (sum >= 0) { return sum; }
            return -1;
        }
        //—————恢复———
        protected void isPast_Yes_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
            // Each checked id is looked up on its own to get its pname, and Rows[0] throws for an
            // id with no row. Both tables are then set to isPast 1; "in (@pname)" with a single
            // parameter works as an equality test.
            string[] checkbox1 = (s_check ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < checkbox1.Length; i++)
            {
                string name = MyDataSet("select pname from Company_Basemeans where id='" + Convert.ToInt32(checkbox1[i]) + "'", "drrow").Tables[0].Rows[0][0].ToString();
                ExecuteForCompany("update [Company_Basemeans] set isPast=" + "1" + " where pname in (@pname);update [Company_Login] set isPast=" + "1" + " where qyname=@pname", name);
            }
            JsWindows("修改成功", Session["url"].ToString());
        }
        //———屏蔽——
        protected void isPast_No_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
            // Same loop as isPast_Yes_Click, except that both tables get isPast 0.
            string[] checkbox1 = (s_check ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < checkbox1.Length; i++)
            {
                string name = MyDataSet("select pname from Company_Basemeans where id='" + Convert.ToInt32(checkbox1[i]) + "'", "drrow").Tables[0].Rows[0][0].ToString();
                ExecuteForCompany("update [Company_Basemeans] set isPast=" + "0" + " where pname in (@pname);update [Company_Login] set isPast=" + "0" + " where qyname=@pname", name);
            }
            JsWindows("修改成功", Session["url"].ToString());
        }
        protected void del_Button_Click(object sender, EventArgs e)
        {
            // Ids that do not parse as int are dropped. The delete runs only if at least one id is
            // left, and it removes Company_Basemeans rows only. The success message is shown
            // either way.
            if (CA.Exists_Purview(session, "15")) { NoPurview(); return; }
            List<string> ids = new List<string>();
            foreach (string checkedId in (s_check ?? "").Split(','))
            {
                int n;
                if (int.TryParse(checkedId.Trim(), out n)) { ids.Add(n.ToString()); }
            }
            if (ids.Count > 0) { MysqlExecute("delete from [Company_Basemeans] where id in (" + string.Join(",", ids) + ")"); }
            JsWindows("修改成功", "../Admin_searchCompany.aspx");
        }
        protected void zwCountButton_Click(object sender, EventArgs e)
        {
            // The textbox text is bound as the @baoCount parameter, and the company comes from
            // q("p"), the same key the zwCount branch reads.
            string sql = "update Company_Login set baoCount=@baoCount where qyname=@qyname";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, new System.Data.Common.DbParameter[] { new SqlParameter("@baoCount", zwCountText.Text.Trim()), new SqlParameter("@qyname", q("p") ?? "") });
            JsWindows("修改成功", "profiles.aspx");
        }
        protected string agent()
        {
            string s = "";
            // Only "0" and "1" have their own labels; -1 and any other value show the same text.
            switch (Eval("agent").ToString())
            {
                case "-1":
                    s = "未申请代理商";
                    break;
                case "0":
                    s = "<b>申请代理商</b>";
                    break;
                case "1":
                    s = "<b style='color:red;'>已是代理商</b>";
                    break;
                default:
                    s = "未申请代理商";
                    break;
            }
            return s;
        }
    }
}
