/*
 * Lists school accounts 20 per page with a login-name filter, and edits or deletes them. Page_Load
 * checks view permission, then handles Action=Edit (shows the password panel with the account name
 * and stops) or Action=Del (removes the account's rows from four tables keyed by login name), and
 * otherwise pages the joined login and base-info rows. The search term is kept in a schoolRegkey
 * cookie for ten minutes, and the current URL is stored in Session["url"] as the return target for
 * del_button_Click and Button2_Click. showsj runs once per bound row.
 */
using System;
using System.Data;
using System.Web;

namespace BrivaNor.Admin
{
    public partial class Admin_SchoolReg : Class1
    {
        Code.Admin CA = new Code.Admin();
        private string session, s_check;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"];
            if (CA.Exists_Purview(session, "LookSchool") == true) { NoPurview(); return; }
            // Holds the comma-separated ids of the ticked checkboxes, e.g. "3,7,9", used later by
            // del_button_Click.
            s_check = Request["checkbox"];
            if (q("Action") == "Edit")
            {
                if (CA.Exists_Purview(session, "EditSchool") == true) { NoPurview(); return; }
                Manage.Visible = false;
                EditPwd.Visible = true;
                DataRow editb1 = MyDataSet("select * from School_Login where id='" + ToId(q("id")) + "'", "editLogin").Tables[0].Rows[0];
                Label1.Text = editb1["slname"].ToString();
                return;
            }
            if (q("Action") == "Del")
            {
                if (CA.Exists_Purview(session, "DelSchool") == true) { NoPurview(); return; }
                // The login name is looked up first because the four dependent tables are keyed by
                // name, not id; quotes are doubled before it goes into the SQL.
                string logname = MyDataSet("select slname from School_Login where id='" + ToId(q("id")) + "'", "tb11").Tables["tb11"].Rows[0][0].ToString().Replace("'", "''");
                // The four deletes are sent as one batched statement in a single call.
                MysqlExecute("delete from [School_Login] where slname='" + logname + "';delete from [School_Basemeans] where sllogname='" + logname + "';delete from [School_Message] where slname='" + logname + "';delete from [School_Student] where slname='" + logname + "'");
                JsWindows("删除成功", "Admin_SchoolReg.aspx");
            }
            // Convert.ToInt32 turns a missing Page value into 0 rather than throwing.
            int PageSize = 20, CurrentPage = Convert.ToInt32(Request.QueryString["Page"]), PageCount, RecordCount;
            if (Request.Cookies["schoolRegkey"] != null)
            {
                // The box is refilled from the cookie only on first load, so a term typed and
                // posted back is not overwritten.
                if (IsPostBack == false)
                {
                    searchText.Text = Request.Cookies["schoolRegkey"]["keyText"];
                }
            }
            // Rewrites the cookie only when it is absent or the box text differs, which restarts
            // its ten-minute lifetime; an unchanged term keeps the old expiry.
            if (Request.Cookies["schoolRegkey"] == null || Request.Cookies["schoolRegkey"]["keyText"] != searchText.Text)
            {
                HttpCookie myKey = new HttpCookie("schoolRegkey");
                myKey["keyText"] = searchText.Text;
                searchText.Text = myKey["keyText"];
                myKey.Expires = System.DateTime.Now.AddMinutes(10);//保存10分钟
                Response.Cookies.Add(myKey);
            }
            // Matches a substring of the login name; an empty box gives '%%', which matches every
            // non-null name.
            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("a.*,b.slemail", "School_Login a inner join School_Basemeans b on a.slname=b.sllogname ", "a.slname like '%" + searchText.Text.Replace("'", "''") + "%'", "a.id", "a.id desc", CurrentPage, PageSize, out RecordCount, out PageCount);
            RP1.DataBind();
            this.paging.InnerHtml = ClassLibrary1.Paginator.Pagination(CurrentPage, PageCount, RecordCount);
            // Saved after binding so the delete and password handlers can return the admin to this
            // exact page and filter.
            Session["url"] = (Request.Url).ToString();
        }
        /// <summary>
        /// Called for each repeater row: looks up base info by the row's slname and returns a link
        /// with encoded id and name, or a blue notice when the account has no base-info row.
        /// </summary>
        public string showsj()
        {
            string regname = this.Eval("slname").ToString();
            string txt_reimg = null;
            string sql = "select * from School_Basemeans where sllogname='" + regname.Replace("'", "''") + "'";
            System.Data.DataTable dt = MyDataSet(sql, "showsj").Tables[0];
            if (dt.Rows.Count > 0)
            {
                txt_reimg = "<a href='/School/School.aspx?id=" + HttpUtility.UrlEncode(dt.Rows[0]["id"].ToString()) + "' target='_blank'>" + HttpUtility.HtmlEncode(dt.Rows[0]["slname"].ToString()) + "</a>";
            }
            else
            {
                txt_reimg = "<span style='color:blue'>※该会员未填写任何资料※</span>";
            }
            return txt_reimg;
        }
        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "DelSchool") == true) { NoPurview(); return; }
            if (string.IsNullOrEmpty(s_check)) return;
            // Each checked id is handled on its own: its login name is looked up, then the same
            // four-table delete as Action=Del runs.
            for (int i = 0; i < s_check.Split(',').Length; i++)
            {
                string[] strcheck = s_check.Split(',');
                // A non-numeric id becomes 0, and an id with no row makes Rows[0] throw, ending
                // the loop part way through.
                DataRow aa = MyDataSet("select slname from School_Login where id in (" + ToId(strcheck[i]) + ")", "tb11").Tables["tb11"].Rows[0];
                string logname = null;
                logname = aa[0].ToString().Replace("'", "''");
                MysqlExecute("delete from [School_Login] where slname in ('" + logname + "');delete from [School_Basemeans] where sllogname in ('" + logname + "');delete from [School_Message] where slname in ('" + logname + "');delete from [School_Student] where slname in ('" + logname + "')");
            }
            JsWindows("删除成功", Session["url"].ToString());
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "EditSchool") == true) { NoPurview(); return; }
            string pwd = TextBox2.Text.Trim();
            // Unlike ToId, Convert.ToInt32 throws on a non-numeric id.
            BrivaNor.BLL.School.Account.UpdatePassword(Convert.ToInt32(q("id")), pwd);
            JsWindows("修改成功", Session["url"].ToString());
        }
        /// <summary>
        /// Bad or missing input becomes id 0 instead of an exception.
        /// </summary>
        private static int ToId(string value)
        {
            int id;
            int.TryParse(value, out id);
            return id;
        }
    }
}
