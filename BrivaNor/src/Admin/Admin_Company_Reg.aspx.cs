/*
 * Admin list page for company accounts. Page_Load checks the admin's rights using the AdminUser
 * cookie, then does one of three things: shows one account for editing, deletes one account, or
 * builds a paged, filtered list. The list filter is built up in c_sql from the admin's region and
 * the day query value. The search text is kept in a one-hour key cookie between visits.
 * Button2_Click saves the edited question, answer and password, del_Button_Click deletes each
 * checked account, and both send the admin back through the URL stored in Session["url"] at the
 * end of Page_Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassLibrary1;
using HHLimit;
using System.Collections.Generic;

namespace BrivaNor.Admin
{
    public partial class Admin_Company_Reg : ClassLibrary1.Class1
    {
        /// <summary>
        /// Used only for Exists_Purview; when it returns true for a code, the page calls NoPurview
        /// and stops.
        /// </summary>
        Code.Admin CA = new BrivaNor.Code.Admin();
        /// <summary>
        /// Value/label pairs for the day filter. The values match the cases of the switch on
        /// q("day"), where "" means no limit and "366" means older than a year.
        /// </summary>
        public List<ClassLibrary1.strClass.dhClass> dh = new List<ClassLibrary1.strClass.dhClass>();//通过时间段
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            //初始化时间段
            dh.Add(new ClassLibrary1.strClass.dhClass("", "所有"));
            dh.Add(new ClassLibrary1.strClass.dhClass("1", "一天内"));
            dh.Add(new ClassLibrary1.strClass.dhClass("3", "三天内"));
            dh.Add(new ClassLibrary1.strClass.dhClass("7", "一周内"));
            dh.Add(new ClassLibrary1.strClass.dhClass("30", "一月内"));
            dh.Add(new ClassLibrary1.strClass.dhClass("183", "半年内"));
            dh.Add(new ClassLibrary1.strClass.dhClass("365", "一年内"));
            dh.Add(new ClassLibrary1.strClass.dhClass("366", "一年外"));

            // Kept in a field so that the permission checks in the click handlers, which run on
            // postback, use the same admin name.
            session = Request.Cookies["AdminUser"].Values["name"];
            // Comma-joined values of the checked boxes, split by del_Button_Click.
            s_check = Request["checkbox"];
            /*权限*/
            if (CA.Exists_Purview(session, "13"))
            {
                this.NoPurview();
                return;
            }
            if (q("Action") == "Edit")
            {
                if (CA.Exists_Purview(session, "14"))
                {
                    this.NoPurview();
                    return;
                }
                Manage.Visible = false;
                EditPwd.Visible = true;//显示
                DataRow myRow;
                myRow = MyDataSet("select * from Company_Login where id='" + SqlText(q("id")) + "'", "editLogin").Tables[0].Rows[0];
                Label1.Text = myRow["id"].ToString();
                Label2.Text = myRow["qyname"].ToString();
                // Question and answer are filled only on first load, so values typed before a
                // postback reach Button2_Click unchanged.
                if (!IsPostBack)
                {
                    tb_question.Text = myRow["question"].ToString();
                    answer.Text = myRow["answer"].ToString();
                }
                return;
            }
            else if (q("Action") == "Del")
            {
                if (CA.Exists_Purview(session, "15"))
                {
                    this.NoPurview();
                    return;
                }
                // Rows[0] throws when no account has this id. The company name, not the id, keys
                // all five deletes below, so its quotes are doubled again before it goes into the
                // SQL.
                DataRow sm = MyDataSet("select qyname from Company_Login where id='" + SqlText(q("id")) + "'", "drwos").Tables[0].Rows[0];
                string del_qyname = SqlText(sm[0].ToString());
                MysqlExecute("delete from Company_Login where qyname='" + del_qyname + "';delete from Company_Basemeans where pname='" + del_qyname + "';delete from invite_info where qyname='" + del_qyname + "';delete from qygoldmanage where qyname='" + del_qyname + "';delete from [Person_YPmanage] where CompanySessName='" + del_qyname + "'");

                JsWindows("删除成功", Session["url"].ToString());
            }
            //开始
            int PageSize = 20;//设置每页的容量
            int PageCount = 0;  //存放分页的页数
            int TotalCount = 0;  //存放记录总数
            // "-1" leaves the list unrestricted; any other value limits it to those region ids.
            // For example, "3,5" gives " and qyfromid in (3,5)", while a value that is not an id
            // list gives " and 1=0", which matches no rows.
            string qyfromid = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            if (qyfromid != "-1")
            {
                if (IsIdList(qyfromid))
                {
                    this.c_sql = " and qyfromid in (" + qyfromid + ")";
                }
                else
                {
                    this.c_sql = " and 1=0";
                }
            }
            // A missing Page parameter converts to 0.
            int Page = Convert.ToInt32(Request.QueryString["Page"]);
            // Restores the last search from the cookie on first load only; on postback the text
            // box holds what the admin typed.
            if (Request.Cookies["key"] != null && !IsPostBack)
            {
                searchText.Text = Server.UrlDecode(Request.Cookies["key"]["keyText"]);
            }
            // When the search text changed, a new key cookie is written with a one-hour lifetime,
            // so the search is restored on the next first load within that hour.
            if (Request.Cookies["key"] == null || Request.Cookies["key"]["keyText"] != searchText.Text)
            {
                HttpCookie co = new HttpCookie("key");
                co["keyText"] = searchText.Text;
                searchText.Text = co["keyText"];
                co.Expires = DateTime.Now.AddHours(1);
                System.Web.HttpContext.Current.Response.Cookies.Add(co);
            }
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
                // This is the only case using >, so it selects companies last updated more than
                // 365 days ago. Accounts with no Company_Basemeans match have a null up_time and
                // are excluded by every day case.
                case "366":
                    c_sql += " and datediff(day,up_time,getdate()) > 365";
                    break;
                default:
                    // Leaves c_sql non-null when no region filter was set and the day value is
                    // empty or unknown.
                    c_sql = c_sql ?? "";
                    break;
            }
            // The left join keeps accounts without a profile row. The where text starts with the
            // name search, e.g. "t1.qyname like '%abc%' and qyfromid in (3,5) and
            // datediff(day,up_time,getdate()) <= 7". TotalCount and PageCount come back as out
            // values for the pager.
            RP1.DataSource = Paginator.MyExecutePage("t1.*, t2.up_time", "Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname)", "t1.qyname like '%" + SqlText(searchText.Text) + "%'" + this.c_sql, "t1.id", "t1.id desc", Page, PageSize, out TotalCount, out PageCount);
            RP1.DataBind();
            paging.InnerHtml = Paginator.wzPagination(Page, PageCount, TotalCount);
            // Saved last, so the handlers and the Del action return the admin to this exact list
            // with its query string.
            Session["url"] = Request.Url.ToString();
        }
        /// <summary>
        /// Called for each repeater row. It runs one query on Company_Basemeans by the row's qyname
        /// and returns a profile link with both names HTML-encoded, or a blue notice when the
        /// company has no profile row.
        /// </summary>
        public string showsj()
        {
            string name = this.Eval("qyname").ToString(); string tz = null; string sql_jh = "select pname, qyname from Company_Basemeans where pname='" + SqlText(name) + "'";
            DataTable dt = MyDataSet(sql_jh, "showsj").Tables[0];
            if (dt.Rows.Count > 0)
            {
                tz = "<a href='/Company_Lookzl.aspx?pn=" + HttpUtility.HtmlEncode(dt.Rows[0]["pname"].ToString()) + "' target='_blank'>" + HttpUtility.HtmlEncode(dt.Rows[0]["qyname"].ToString()) + "</a>";
            }
            else
            {
                tz = "<span style='color:blue'>※该企业未填写任何资料※</span>";
            }
            return tz;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // The new password becomes an MD5 hex string via HashPasswordForStoringInConfigFile.
            // It is always replaced, so an empty box stores the hash of an empty string.
            string question = this.MyFormatstr(tb_question.Text.Trim()); string answer2 = this.MyFormatstr(answer.Text.Trim()); string mypwd = FormsAuthentication.HashPasswordForStoringInConfigFile(this.MyFormatstr(TextBox2.Text.Trim()), "MD5");
            if (CA.Exists_Purview(session, "14"))
            {
                this.NoPurview();
                return;
            }
            // The account is picked by the id in the query string, the same id the Edit action
            // loaded.
            string edit_pwd = "update Company_Login set question='" + question + "',answer='" + answer2 + "',qypwd='" + mypwd + "' where id='" + SqlText(q("id")) + "'";
            MysqlExecute(edit_pwd);
            JsWindows("修改成功", Session["url"].ToString());
        }

        protected void del_Button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "15"))
            {
                this.NoPurview();
                return;
            }
            // Stays true only if every checked id was deleted. A null s_check, or an id with no
            // row, throws and reports failure; accounts deleted in earlier rounds of the loop stay
            // deleted.
            bool deleted = true;
            try
            {
                string[] idDelete = s_check.Split(',');

                for (int x = 0; x < idDelete.Length; x++)
                {
                    DataRow sm = MyDataSet("select qyname from Company_Login where id='" + SqlText(idDelete[x]) + "'", "drwos").Tables[0].Rows[0];
                    string del_qyname = SqlText(sm[0].ToString());
                    MysqlExecute("delete from Company_Login where qyname='" + del_qyname + "';delete from Company_Basemeans where pname='" + del_qyname + "';delete from invite_info where qyname='" + del_qyname + "';delete from qygoldmanage where qyname='" + del_qyname + "';delete from [Person_YPmanage] where CompanySessName='" + del_qyname + "'");
                }
            }
            catch
            {
                deleted = false;
            }
            finally
            {
                // Runs on success and failure alike, so the admin always sees a message and is
                // sent back to the list.
                JsWindows(deleted ? "删除成功" : "删除失败", Session["url"].ToString());
            }
        }

        /// <summary>
        /// Doubles single quotes for SQL literals, e.g. a'b becomes a''b; null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// True only for a non-empty, comma-separated list of integers, with spaces allowed around
        /// each one: "3, 5" passes, while "3,,5" and "3,x" fail.
        /// </summary>
        private static bool IsIdList(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            foreach (string part in value.Split(','))
            {
                int id;
                if (!int.TryParse(part.Trim(), out id))
                {
                    return false;
                }
            }
            return true;
        }

        private string session;
        private string s_check;
        /// <summary>
        /// Extra where conditions, each starting with " and ", appended after the name search.
        /// </summary>
        private string c_sql;
    }
}
