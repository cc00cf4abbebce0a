/*
 * Admin page that lists hunter person records in pages and handles single actions chosen by an
 * action value: showing gold balances, topping up gold or silver, resetting a password, deleting,
 * and switching into a person's account. Page_Load fills the filter lists and runs any matching
 * action branch. It then builds a WHERE string from the search, region, sure, day and company
 * filters and binds one page of rows to Repeater1. sfzImg, zigeImg and qyImg are called for each
 * row during binding to render image links. del_button_Click reuses the checkbox ids that
 * Page_Load stored in s_check, because the page lifecycle runs Page_Load before the click handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.Hunter;
using System.Data;
using BrivaNor.Code;
using System.Data.SqlClient;
using BrivaNor.BLL;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.DAL;
using static ClassLibrary1.strClass;

namespace BrivaNor.Admin.Hunter
{
    public partial class Hunter_Person : Class1
    {
        /// <summary>
        /// Raw value of the posted checkbox field, captured in Page_Load so that del_button_Click
        /// can read it later in the same request.
        /// </summary>
        string s_check;
        /// <summary>
        /// Pager HTML built by wzPagination after binding, for the markup to print.
        /// </summary>
        public string paging;
        public List<dhClass> dh = new List<dhClass>();
        /// <summary>
        /// Day-range choices whose first values match the day filter below, where "366" selects
        /// records older than 365 days rather than records within 366 days.
        /// </summary>
        public List<dhClass> day = new List<dhClass>();

        protected void Page_Load(object sender, EventArgs e)
        {
            this.AdminLogin();
            dh.Add(new dhClass("", "所有人员"));
            dh.Add(new dhClass("0", "未绑定猎头公司"));
            dh.Add(new dhClass("1", "已绑定猎头公司"));

            day.Add(new dhClass("", "所有"));
            day.Add(new dhClass("1", "一天内"));
            day.Add(new dhClass("3", "三天内"));
            day.Add(new dhClass("7", "一周内"));
            day.Add(new dhClass("30", "一月内"));
            day.Add(new dhClass("183", "半年内"));
            day.Add(new dhClass("365", "一年内"));
            day.Add(new dhClass("366", "一年外"));
            BrivaNor.Code.Admin Admin = new BrivaNor.Code.Admin();
            // Admin name from the AdminUser cookie, used for every Exists_Purview check below.
            string C_Username = Request.Cookies["AdminUser"]["name"];

            {
                s_check = Request["checkbox"];
                string addwhere, addwhere1;
                int PageSize, PageCount, RecordCount;
                // The action branches are separate ifs checked in order, and each one reads its
                // own parameters.
                if (q("action") == "lookzy")
                {
                    // Int32.Parse throws on a missing or non-numeric id, and the parsed value is
                    // turned back into a string for GetModel_QyName.
                    int intZlID = Int32.Parse(q("id"));
                    Qygoldmanage entityGold = new Qygoldmanage();
                    entityGold.GetModel_QyName(intZlID.ToString());
                    LitJson.JsonData json = new LitJson.JsonData();
                    // LB carries HunterGold and JB carries RemainAmount, matching the lb and jb
                    // codes used by addmoney.
                    json["LB"] = entityGold.HunterGold;
                    json["JB"] = entityGold.RemainAmount;
                    JsonWrite(0, json);
                }
                if (q("action") == "addmoney")
                {
                    // When Exists_Purview returns true for permission "14", NoPurview runs and
                    // Page_Load stops here.
                    if (Admin.Exists_Purview(C_Username, "14")) { NoPurview(); return; }
                    string zy = q("money");
                    int money = Int32.Parse(q("moneytxt"));
                    int hid = Int32.Parse(q("hid"));
                    Qygoldmanage entity = new Qygoldmanage();
                    // ltcompany loads the row by hunter company, and any other type loads it by
                    // company name; hid is the key either way.
                    if (q("type") == "ltcompany") entity.GetModel_HunterGs(hid.ToString()); else entity.GetModel_QyName(hid.ToString());//公司
                    // For jb, Amount records this top-up and RemainAmount grows: a RemainAmount of
                    // 50 with money 20 becomes 70, and Amount is 20.
                    if (zy == "jb")
                    {
                        entity.Amount = money;
                        entity.RemainAmount += money;
                        entity.message = "【充值银币】管理员 " + Request.Cookies["AdminUser"]["name"] + " 为您充值了 " + money + " 金币";
                    }
                    // lb adds to HunterGold only and leaves Amount as loaded. Any other money
                    // value changes no balance, but the record is still added.
                    if (zy == "lb")
                    {
                        entity.HunterGold += money;
                        entity.message = "【充值银币】管理员 " + Request.Cookies["AdminUser"]["name"] + " 为您充值了 " + money + " 银币";
                    }
                    // hunterType separates the ledgers: rows with 1 appear in
                    // GoldManage_HunterCompany and rows with 0 in GoldManage, while
                    // CompanyGoldManage reads only rows where it is null.
                    if (q("type") == "ltcompany")
                    {
                        entity.hunterType = 1;
                    }
                    else
                    {
                        entity.hunterType = 0;
                    }
                    entity.addgoldtime = DateTime.Now;
                    entity.Add();
                    JsonWrite(0, "充值完成");
                }

                if (q("action") == "edit")
                {
                    if (Admin.Exists_Purview(C_Username, "14")) { NoPurview(); return; }
                    string password = Request["p"];
                    string id = Request["id"];
                    BrivaNor.Code.Hunter_Person Entry = new Code.Hunter_Person(Int32.Parse(id));
                    // Only the md5 hash of the posted password p is stored in pwd.
                    Entry.pwd = md5(password);
                    Entry.Update();
                    JsonWrite(0, "修改完成");
                } 
               
                   
                if (q("Action") == "Del")
                {
                    // Deletion requires permission "15", the same code that del_button_Click
                    // checks.
                    if (Admin.Exists_Purview(C_Username, "15")) { NoPurview(); return; }
                    string selectid = q("id");
                    // Convert.ToInt32 throws on a non-numeric id, so only a number reaches the SQL
                    // text.
                    MysqlExecute("delete from [Hunter_Person] where id=" + Convert.ToInt32(selectid));
                    // Returns to the referring page, or to this page's path when no referrer was
                    // sent.
                    Response.Redirect(Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : Request.Path, true);
                }
                if (q("action") == "dl")
                {
                    // The LoginOut and SignOut calls run first. A hunter_person cookie then
                    // carries id hid and a key from FormatCookie for 24 hours, and the page
                    // redirects to the hunter person index.
                    BrivaNor.BLL.Hunter.Account.LoginOut();
                    BrivaNor.BLL.Company.Account.SignOut();
                    BrivaNor.BLL.Person.Account.SignOut();
                    var ha = new HttpCookie("hunter_person");
                    ha.Expires = DateTime.Now.AddHours(24);
                    ha["id"] = q("hid");
                    ha["key"] = BrivaNor.BLL.Hunter.Account.FormatCookie("hunter_person", ha["id"]);
                    Response.Cookies.Add(ha);
                    Response.Redirect("/lietou_person/index.aspx");
                }
                addwhere1 = null;
                // Only rows with a qiandao value are listed, and every later filter is appended
                // with and.
                addwhere = "qiandao is not null ";
                // The search applies only when the posted button text is exactly 搜 索, and SqlQuote
                // doubles any quotes in searchText.
                if (Request["searchButton"] == "搜 索")
                {
                    addwhere += " and userName like '%" + SqlQuote(Request["searchText"]) + "%'";
                }
                // Region's result is either "-1", which leaves the address filter off, or a list
                // that IdList reduces to integers.
                addwhere1 = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
                // The list-view permission "13" is checked only after the action branches above.
                if (Admin.Exists_Purview(C_Username, "13")) { NoPurview(); return; }

                {
                    PageSize = 30;
                    // A missing Page value converts to 0, and a non-numeric one throws.
                    int currentPage = Convert.ToInt32(Request.QueryString["Page"]);
                    if (addwhere1 != "-1")
                    {
                        addwhere += " and addressID in (" + IdList(addwhere1) + ")";
                    }
                    if (!string.IsNullOrEmpty(q("type")))
                    {
                        addwhere += " and sure='" + SqlQuote(q("type")) + "'";
                    }
                    if (!string.IsNullOrEmpty(q("day")))
                    {
                        // A day value of "366" means more than 365 days since qiandao. Any other
                        // value is an upper bound, so day=7 keeps rows at most 7 days old.
                        addwhere += q("day") == "366" ? " and datediff(day,qiandao,getdate()) > 365" : " and datediff(day,qiandao,getdate()) <= '" + SqlQuote(q("day")) + "'";
                    }
                    if (!string.IsNullOrEmpty(q("company")))
                    {
                        addwhere += " and company='" + SqlQuote(q("company")) + "'";
                    }
                    
                    // Selects all hunter_person columns matching addwhere, keyed by id and ordered
                    // by id descending, PageSize rows for currentPage; the paginator fills
                    // RecordCount and PageCount.
                    DataView temDataView = ClassLibrary1.Paginator.MyExecutePage("*", "hunter_person", addwhere, "id", "id desc", currentPage, PageSize, out RecordCount, out PageCount).DefaultView;
                    Repeater1.DataSource = temDataView;
                    Repeater1.DataBind();
                    paging = ClassLibrary1.Paginator.wzPagination(currentPage, PageCount, RecordCount);
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, and turns
        /// null into an empty string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Keeps only the trimmed items that parse as int, so " 3, x,12" gives "3,12". Null or
        /// empty input is returned as is, and a list with no numbers gives an empty string.
        /// </summary>
        private static string IdList(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return string.Join(",", value.Split(',').Select(v => v.Trim()).Where(v => { int n; return int.TryParse(v, out n); }));
        }
        
        //身份证
        public string sfzImg()
        {
            // Eval reads sfzImg from the current Repeater1 row, so this works only during data
            // binding.
            string temp = this.Eval("sfzImg").ToString();
            if (!string.IsNullOrEmpty(temp))
            {
                // With an image, renders an icon plus a hidden preview img, with the link tagged
                // data-sure='sfzSure'; without one, a no-image icon is shown.
                temp = string.Format("<a class='shimg' data-sure='sfzSure' target='_blank'><img border='0' src='../images/img.gif' width='13' height='13'><img class='ysPic hide' src={0} /></a>", this.Eval("sfzImg"));

            }
            else
            {
                temp = "<img src='../images/noimg.gif' width='13' height='13' title='未上传图片'>";
            }
            return temp;


        }

        //执照
        public string zigeImg()
        {
            string temp = this.Eval("zigeImg").ToString();
            if (!string.IsNullOrEmpty(temp))
            {
                // Unlike sfzImg and qyImg, the license image is a direct link opening in a new
                // tab, with no hidden preview.
                temp = string.Format("<a href='{0}' target='_blank'><img border='0' src='../images/img.gif' width='13' height='13'></a>", this.Eval("zigeImg"));

            }
            else
            {
                temp = "<img src='../images/noimg.gif' width='13' height='13' title='未上传图片'>";
            }
            return temp;

        }
        //执照
        public string qyImg()
        {
            string temp = this.Eval("CompanyImg").ToString();
            if (!string.IsNullOrEmpty(temp))
            {
                // Same pattern as sfzImg, applied to CompanyImg and tagged CompanySure.
                temp = string.Format("<a class='shimg' data-sure='CompanySure'  target='_blank'><img border='0' src='../images/img.gif' width='13' height='13'><img class='ysPic hide' src={0} /></a>", this.Eval("CompanyImg"));

            }
            else
            {
                temp = "<img src='../images/noimg.gif' width='13' height='13' title='未上传图片'>";
            }
            return temp;

        }

        protected void del_button_Click(object sender, EventArgs e)
        {
            BrivaNor.Code.Admin Admin = new BrivaNor.Code.Admin();
            if (Admin.Exists_Purview(Request.Cookies["AdminUser"]["name"], "15")) { NoPurview(); return; }
            // s_check was set from the checkbox field in Page_Load, which runs before this click
            // handler, and IdList drops any non-numeric ids.
            string ids = IdList(s_check);
            // Nothing is deleted when no numeric id remains.
            if (string.IsNullOrEmpty(ids)) return;
            string sql = "delete from Hunter_Person where id in (" + ids + ")";
            this.MysqlExecute(sql);
            // Shows a success message through JsWindows and points back to the referrer, or to
            // this path.
            JsWindows("删除成功！", Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : Request.Path);
        }
    }
}
