/*
 * Lists school login accounts joined with their profile email, searches and pages them, and lets
 * an admin delete an account or change its password. Page_Load checks purviews, then branches on
 * the Action query value: Edit swaps the list panel for the password panel, Del removes the named
 * school from four tables, and any other value builds the paged list. The search text is kept in
 * the schoolRegkey cookie, which the other school admin pages here also read and write, so a term
 * typed on one carries over to them. Session["url"] remembers the last list address so later
 * actions can return to it.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BrivaNor.Code;
using BrivaNor.BLL;

namespace BrivaNor.Admin
{
    public partial class Admin_SchoolReg : Class1
    {
        /// <summary>
        /// Admin name from the AdminUser cookie, set in Page_Load; on a postback the click handlers
        /// run after Page_Load and read it for their purview checks.
        /// </summary>
        string session;
        /// <summary>
        /// Raw comma-separated checkbox values from the posted list, for example "3,7";
        /// del_button_Click splits it.
        /// </summary>
        string s_check;//获得被选中项
        Code.Admin CA = new Code.Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"];//当前登录管理员[name]字段
            // A true result from Exists_Purview is treated as lacking the right, so the page calls
            // NoPurview and returns before any branch runs.
            if (CA.Exists_Purview(session, "LookSchool"))
            {
                NoPurview();
                return;
            }
            s_check = Request["checkbox"];//所选复选框的值3

            if (q("Action") == "Edit")
            {
                if (CA.Exists_Purview(session, "EditSchool")) NoPurview();
                else
                {
                    Manage.Visible = false;
                    EditPwd.Visible = true;

                    // Rows[0] assumes the id exists; an unknown id leaves no row and the indexer
                    // throws. The login name is only shown here, and the password change itself
                    // happens in Button2_Click.
                    DataRow dr = MyDataSet("select * from School_Login where id='" + SqlStr(q("id")) + "'", "editLogin").Tables[0].Rows[0];
                    Label1.Text = dr["slname"].ToString();                    
                }
            }
            else
            {
                if (q("Action") == "Del")
                {
                    if (CA.Exists_Purview(session, "DelSchool"))
                    {
                        NoPurview();
                        return;
                    }
                    // The name is looked up by id first because the related tables are matched on
                    // that name, not on the id.
                    DataRow dr = MyDataSet("select slname from School_Login where id='" + SqlStr(q("id")) + "'", "tb11").Tables["tb11"].Rows[0];
                    string name = SqlStr(dr[0].ToString());
                    // One batch removes the login and everything stored under the same name:
                    // profile (matched on sllogname), messages and students, with the name escaped
                    // by SqlStr.
                    MysqlExecute("delete from [School_Login] where slname='" + name + "';delete from [School_Basemeans] where sllogname='" + name + "';delete from [School_Message] where slname='" + name + "';delete from [School_Student] where slname='" + name + "'");
                    JsWindows("删除成功", "Admin_SchoolReg.aspx");
                }

                #region 管理

                // Reached for every Action other than Edit, including right after a Del, so the
                // list is rebuilt whenever the page is not editing.
                int SqlPageSize = 20;//指定每页显示数
                // A missing Page parameter gives null, and Convert.ToInt32(null) returns 0;
                // non-numeric text throws FormatException.
                int pagenum = System.Convert.ToInt32(Request.QueryString["Page"]);

                // The box is refilled from the cookie only on a GET, so a term just typed and
                // posted back is not overwritten by the stored one.
                if (Request.Cookies["schoolRegkey"] != null && !IsPostBack)
                {
                    searchText.Text = Request.Cookies["schoolRegkey"]["keyText"];
                    //在后退操作的时候使用上次查看的cookies
                }

                // The cookie is rewritten only when it is absent or differs from the box, and each
                // rewrite restarts its expiry; an unchanged term keeps the old expiry.
                if (Request.Cookies["schoolRegkey"] == null || (Request.Cookies["schoolRegkey"]["keyText"] != searchText.Text))
                {
                    HttpCookie cookie = new HttpCookie("schoolRegkey");
                    cookie["keyText"] = searchText.Text;
                    searchText.Text = cookie["keyText"];

                    cookie.Expires = DateTime.Now.AddMinutes(10);//在cookies中保存10分钟
                    Response.Cookies.Add(cookie);
                }

                int pagetotnum;
                int pagecount;

                // The inner join lists only logins that have a School_Basemeans row with the same
                // name, so logins without a profile are left out. The filter is a LIKE on the
                // escaped search text, so an empty box matches every name.
                RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("a.*,b.slemail", "School_Login a inner join School_Basemeans b on a.slname=b.sllogname ", "a.slname like '%" + SqlStr(searchText.Text) + "%'", "a.id", "a.id desc", pagenum, SqlPageSize, out pagetotnum, out pagecount);
                RP1.DataBind();

                paging.InnerHtml = ClassLibrary1.Paginator.Pagination(pagenum, pagecount, pagetotnum);//为了分页不翻页时传参varkey，不要用函数wzPagination，它是不传参varkey的，用pagination函数

                // Stored after the list is built so the delete and password handlers can send the
                // admin back to this exact page and search.
                Session["url"] = Request.Url.ToString();


                #endregion
            }

        }
        /// <summary>
        /// Must run inside a data-binding expression, since Eval reads slname from the row being
        /// bound. Returns a link to the school page built from the first matching profile row, with
        /// its name HTML-encoded, or a blue note when no profile exists.
        /// </summary>
        public string showsj()
        {
            string name = Eval("slname").ToString();
            string str = null;

            string sql = "select * from School_Basemeans where sllogname='" + SqlStr(name) + "'";
            DataTable dt = MyDataSet(sql, "showsj").Tables[0];
            if (dt.Rows.Count > 0)
            {
                str = "<a href='/School/School.aspx?id=" + dt.Rows[0]["id"] + "' target='_blank'>" + HttpUtility.HtmlEncode(dt.Rows[0]["slname"].ToString()) + "</a>";
            }
            else
            {
                str = "<span style='color:blue'>※该会员未填写任何资料※</span>";
            }
            return str;
        }
        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "DelSchool")) NoPurview();
            else
            {
                // Each checked id is handled on its own: "3,7" gives two passes, each looking up
                // that id's name and deleting it from the four tables. A null s_check skips the
                // loop.
                for (int i = 0; s_check != null && i < s_check.Split(',').Length; i++)
                {
                    string[] arrays = s_check.Split(',');
                    DataRow dr = MyDataSet("select slname from School_Login where id in ('" + SqlStr(arrays[i]) + "')", "tb11").Tables["tb11"].Rows[0];
                    string name = null; name = SqlStr(dr[0].ToString());
                    MysqlExecute("delete from [School_Login] where slname in ('" + name + "');delete from [School_Basemeans] where sllogname in ('" + name + "');delete from [School_Message] where slname in ('" + name + "');delete from [School_Student] where slname in ('" + name + "')");
                }
                JsWindows("删除成功", Session["url"].ToString());
            }
        }
        /// <summary>
        /// The id comes from the query string of the edit page, so the postback must keep that
        /// address; a missing id makes Convert.ToInt32 return 0 and non-numeric text throws.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "EditSchool")) NoPurview();
            else
            {
                string pwd = TextBox2.Text.Trim();
                BrivaNor.BLL.School.Account.UpdatePassword(System.Convert.ToInt32(q("id")), pwd);

                JsWindows("修改成功", Session["url"].ToString());
            }
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal: it's becomes
        /// it''s. Null passes through and concatenates as an empty string.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
