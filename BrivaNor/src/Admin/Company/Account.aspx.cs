/*
 * Serves an admin page that lists company login accounts with search, age filter and paging, and
 * also handles Excel export, single and batch deletion and password changes. Page_Load runs first
 * on every request: it checks the login, reads the admin name from the AdminUser cookie and the
 * posted checkbox ids, then branches on the action query value, with each branch gated by a
 * permission code. With no matching action it builds a WHERE clause from the search text, the
 * admin's region list and the day filter, then binds one page of rows to RP1. The listing URL is
 * kept in Session["url"] so the action handlers can send the admin back to it. Button2_Click and
 * del_Button_Click run after Page_Load on postback and use the session and s_check fields it sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;

using dhClass = ClassLibrary1.strClass.dhClass;

namespace BrivaNor.Admin.Company
{
    public partial class Account : Class1
    {
        /// <summary>
        /// Permission checker shared by Page_Load and the click handlers; throughout this page a
        /// true result from Exists_Purview leads to NoPurview and an early return.
        /// </summary>
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        /// <summary>
        /// session holds the admin name from the AdminUser cookie, s_check the raw comma-separated
        /// ids posted by the checkbox field, and c_sql the extra AND conditions for the listing
        /// filter; all three are set in Page_Load and read later in the same request.
        /// </summary>
        private string session, s_check, c_sql;

        /// <summary>
        /// Day-range choices as value/label pairs; the values match the cases of the day switch
        /// below, where "366" means older than 365 days rather than within 366, and the empty value
        /// applies no date filter.
        /// </summary>
        public List<dhClass> dh = new List<dhClass>();

        protected void Page_Load(object sender, EventArgs e)
        {

            AdminLogin();//验证是否登录

            dh.Add(new dhClass("", "所有"));
            dh.Add(new dhClass("1", "一天内"));
            dh.Add(new dhClass("3", "三天内"));
            dh.Add(new dhClass("7", "一周内"));
            dh.Add(new dhClass("30", "一月内"));
            dh.Add(new dhClass("183", "半年内"));
            dh.Add(new dhClass("365", "一年内"));
            dh.Add(new dhClass("366", "一年外"));


            // Read before any action branch, so the click handlers that run after Page_Load see
            // these values.
            session = Request.Cookies["AdminUser"].Values["name"];
            s_check = Request["checkbox"];

            //判断权限
            if (CA.Exists_Purview(session, "13"))
            {
                NoPurview();
                return;
            }

            // The inner joins leave out any login that lacks a matching Company_Basemeans,
            // CompanyType, CompanySizeType or TradeTree row, so the export can have fewer rows
            // than the listing.
            if (q("action") == "toexcel")
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("<table border=\"1\">");
                sb.Append("<thead>");
                sb.Append("<tr><th  style=\"background-color:yellow\" colspan=\"1\" align=\"center\">企业基本资料</th></tr>");
                sb.Append("</thead>");
                sb.Append("<tbody>");
                DataSet temp = MyDataSet(@"select cb.*, cl.qyname, cl.regtime, cl.ipadd, cl.baotimetype,cl.servertime, ct.name as ctname, cst.name as cstname, trade.name as tradeName 
                    from Company_Login cl join Company_Basemeans cb on (cl.qyname=cb.pname) join CompanyType ct on (cb.CompanyTypeID=ct.id) join CompanySizeType cst on (cst.id=cb.CompanySizeTypeID) join TradeTree trade on (trade.id=cb.tradeid)", "tb1");
                foreach (DataRow dr in temp.Tables[0].Rows)
                {
                    sb.Append("<tr>");
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(Convert.ToString(dr["pname"])));
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(Convert.ToString(dr["qyname"])));//企业名称
                    // The label is concatenated before encoding, so label and value share one
                    // cell; a DBNull value yields only the label.
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode("注册时间"+dr["regtime"]));
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode("IP地址"+dr["ipadd"]));
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode("服务身份："+dr["baoTimeType"]));
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode("服务时间"+dr["serverTime"]));
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(Convert.ToString(dr["ctname"])));//企业类型
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(Convert.ToString(dr["cstname"])));//企业规模
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(Convert.ToString(dr["tradeName"])));//行业


                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode("成立资金："+dr["qymoney"]));//注册资本
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode("成立时间："+dr["qycltime"]));//成立时间
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(Convert.ToString(dr["qyjj"])));//企业简介
                    
                    
                    
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(Convert.ToString(dr["qylxr"])));//联系人姓名
                    // Mobile and fax share one cell, separated by a full-width comma.
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(dr["qylxmobile"]+"，"+dr["qycz"]));//联系电话，传真
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(Convert.ToString(dr["qyemail"])));//邮箱地址
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(Convert.ToString(dr["qyqq"])));//qq
                    sb.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(Convert.ToString(dr["qydizhi"])));//公司地址
                    

                    sb.Append("</tr>");
                }
                sb.Append("</tbody>");
                sb.Append("</table>");
                // The whole HTML table is handed over with an Excel content type and an .xls file
                // name.
                ClassLibrary1.strClass.ExportToExcel("application/ms-excel", "企业基本资料.xls", sb.ToString());
            }

            //判断是否执行修改
            if (q("Action") == "Edit")
            {
                //判断权限
                if (CA.Exists_Purview(session, "14"))
                {
                    NoPurview();
                    return;
                }
                else
                {
                    Manage.Visible = false; //管理面板控制
                    EditPwd.Visible = true; //修改密码
                    // Convert.ToInt32 makes the id numeric before it enters the SQL text; a
                    // non-numeric id throws FormatException, and an id with no row makes Rows[0]
                    // throw. The return that follows keeps the listing from binding while the
                    // password panel is shown.
                    DataRow dr = MyDataSet("select * from Company_Login where id='" + Convert.ToInt32(q("id")) + "'", "editLogin").Tables[0].Rows[0];
                    Label1.Text = dr["id"].ToString();//用户 ID
                    Label2.Text = dr["qyname"].ToString();//用户名称
                    return;
                }
            }


            //判断是否执行删除
            if (q("Action") == "Del")
            {
                //判断权限
                if (CA.Exists_Purview(session, "15"))
                {
                    NoPurview();
                    return;
                }
                else
                {
                    BrivaNor.BLL.Company.Account.Delete(Convert.ToInt32(q("id")));
                    JsWindows("删除成功", Session["url"].ToString());
                }
            }

            //职能分站控制
            string cookies = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            // The code treats "-1" as no region restriction; any other value is a comma list that
            // SafeIdList reduces to integers before it limits qyfromid.
            if (cookies != "-1")
            {
                c_sql = " and qyfromid in (" + SafeIdList(cookies) + ")";
            }

            //判断是否满足条件，执行查询
            int Ssize = 20; //每页显示数
            // A missing Page value gives Convert.ToInt32(null) = 0, which is passed unchanged to
            // the paginator.
            int page = Convert.ToInt32(Request.QueryString["Page"]);//当前页数
            // On the first load the last search text is restored from the cookie; on postback the
            // textbox keeps the posted value.
            if (Request.Cookies["key"] != null && !IsPostBack)
            {
                searchText.Text = Server.UrlDecode(Request.Cookies["key"]["keyText"]);
            }
            // The cookie is rewritten only when it is absent or the text has changed, and each
            // write resets the one-hour expiry.
            if (Request.Cookies["key"] == null || Request.Cookies["key"]["keyText"] != searchText.Text)
            {
                HttpCookie keycookies = new HttpCookie("key");
                keycookies["keyText"] = searchText.Text;
                searchText.Text = keycookies["keyText"];
                keycookies.Expires = DateTime.Now.AddHours(1);//用户选项保存期限为一小时
                Response.Cookies.Add(keycookies);
            }

            // For example, day=7 appends " and datediff(day,up_time,getdate()) <= 7", which keeps
            // rows whose up_time lies at most seven day boundaries back. The default case only
            // turns a null c_sql into "".
            switch (q("day"))
            {
                case "1":
                    c_sql += " and datediff(day,up_time,getdate()) <= 1";
                    break;
                case "3":
                    c_sql += " and datediff(day,up_time,getdate()) <= 3";
                    break;
                case "7":
                    c_sql += " and datediff(day,up_time,getdate()) <= 7";
                    break;
                case "30":
                    c_sql += " and datediff(day,up_time,getdate()) <= 30";
                    break;
                case "183":
                    c_sql += " and datediff(day,up_time,getdate()) <= 183";
                    break;
                case "365":
                    c_sql += " and datediff(day,up_time,getdate()) <= 365";
                    break;
                case "366":
                    c_sql += " and datediff(day,up_time,getdate()) > 365";
                    break;
                default:
                    c_sql = c_sql ?? "";
                    break;
            }
            int recordCount;
            int pagecount;

            // Quotes in the search text are doubled and the text is wrapped in a %…% LIKE before
            // the region and day conditions follow. The left join keeps logins without a
            // Company_Basemeans row, but with a null up_time, any day condition is not true for
            // them, so a day filter drops them. Page count and record count come back through out
            // parameters for wzPagination.
            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("t1.*, t2.up_time, t2.qyemail", "Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname)", "t1.qyname like '%" + SqlQuote(searchText.Text) + "%'" + c_sql, "t1.id", "t1.id desc", page, Ssize, out pagecount, out recordCount);
            RP1.DataBind();
            paging.InnerHtml = ClassLibrary1.Paginator.wzPagination(page, recordCount, pagecount);//设置分页
            // Saved after binding so the action handlers can return to this exact page and filter.
            Session["url"] = Request.Url.ToString();
        }
        /// <summary>
        /// 是否完善资料
        /// </summary>
        /// <returns></returns>
        public string showsj()
        {
            // Eval only works during data binding, so this runs once per RP1 row and issues one
            // extra query per row.
            string qyname = Eval("qyname").ToString();
            string strHM = null;
            string Sql = "select pname, qyname from Company_Basemeans where pname='" + SqlQuote(qyname) + "'";
            DataTable dt = MyDataSet(Sql, "showsj").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // pname is URL-encoded for the query string and then attribute-encoded for the
                // single-quoted href; qyname is HTML-encoded as the link text.
                strHM = "<a href='/companyhome/company.aspx?pn=" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(dt.Rows[0]["pname"].ToString())) + "' target='_blank'>" + HttpUtility.HtmlEncode(dt.Rows[0]["qyname"].ToString()) + "</a>";
            }
            else
            {
                strHM = "<span style='color:blue'>※该企业未填写任何资料※</span>";
            }
            return strHM;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // The trimmed text of TextBox2 becomes the new password; this local TextBox1 is a
            // string, not the control of that name.
            string TextBox1 = this.TextBox2.Text.Trim();

            //判断权限
            if (CA.Exists_Purview(session, "14"))
            {
                NoPurview();
                return;
            }
            // The account id comes from the query string, the same one the Edit branch used to
            // fill Label1 and Label2.
            BrivaNor.BLL.Company.Account.ChangePassword(Convert.ToInt32(q("id")), TextBox1);
            JsWindows("修改成功", Session["url"].ToString());//提示修改成功
        }

        /// <summary>
        /// 删除
        /// </summary>
        protected void del_Button_Click(object sender, EventArgs e)
        {
            //判断权限
            if (CA.Exists_Purview(session, "15"))
            {
                NoPurview();
                return;
            }
            try
            {
                // Ids are deleted one at a time, so any exception is caught and reports failure
                // while the deletions already made stay. For "4,9,x", 4 and 9 are deleted before
                // the parse of "x" throws.
                foreach (string temp in s_check.Split(','))
                {
                    BrivaNor.BLL.Company.Account.Delete(Convert.ToInt32(temp));
                }
                JsWindows("删除成功", Session["url"].ToString());
            }
            catch
            {
                JsWindows("删除失败", Session["url"].ToString());
            }
        }

        /// <summary>
        /// 只保留逗号分隔的整数编号
        /// </summary>
        private static string SafeIdList(string ids)
        {
            // For example, " 3, 7,x,-2" becomes "3,7,-2": each item is trimmed, non-integers are
            // dropped and a sign is accepted. Null stays null, and input with no valid item gives
            // "".
            if (ids == null)
            {
                return null;
            }
            List<string> list = new List<string>();
            foreach (string item in ids.Split(','))
            {
                int id;
                if (int.TryParse(item.Trim(), out id))
                {
                    list.Add(id.ToString());
                }
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// 转义 SQL 字符串中的单引号
        /// </summary>
        private static string SqlQuote(string value)
        {
            // Doubling each single quote keeps the value inside a single-quoted SQL literal:
            // O'Neil becomes O''Neil. Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
