/*
 * Lists school messages joined to the profile of the school that posted them, and lets an admin
 * delete one or many messages or edit a message's title, content and color. All of Page_Load's
 * work happens only on a GET: Del deletes by id, Edit opens the edit panel filled from the row,
 * and any other Action builds the paged list. On postback only the button handlers act, using
 * s_check, the id still in the query string, and Session["url"] to return to the list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BrivaNor.Code;

namespace BrivaNor.Admin
{
    public partial class Admin_School_Message : Class1
    {
        string session;
        string s_check;//获得被选中项
        Code.Admin CA = new Code.Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"];//当前登录管理员[name]字段
          
            // Read before the IsPostBack test so del_button_Click, which runs later on the same
            // postback, has the checked ids.
            s_check = Request["checkbox"];//所选复选框的值3

            if (!IsPostBack)
            {
                // Checked only on a GET; the button handlers do their own checks.
                if (CA.Exists_Purview(session, "LookSchool")) NoPurview();
                else
                {
                    if (q("Action") == "Del")
                    {
                        if (CA.Exists_Purview(session, "DelSchool"))
                        {
                            NoPurview();
                            return;
                        }
                        else
                        {
                            string id = q("id");
                            MysqlExecute("delete from [School_Message] where id='" + SqlStr(id) + "'");
                            JsWindows("删除成功", Session["url"].ToString());
                        }
                    }
                    // Not chained to the Del test with else, so after a Del this test fails and
                    // the listing branch below still runs on that request.
                    if (q("Action") == "Edit")
                    {
                        EditMessage.Visible = true;

                        // Rows[0] assumes the id exists; an unknown id leaves no row and the
                        // indexer throws.
                        System.Data.DataRow dr = MyDataSet("select * from School_Message where id='" + SqlStr(q("id")) + "'", "editTB").Tables[0].Rows[0];
                        message_title.Text = dr["sl_title"].ToString();
                        message_Content.Text = dr["sl_Content"].ToString();
                        TitleColor.SelectedValue = dr["sl_color"].ToString();

                    }
                    else
                    {
                        #region 管理

                        int SqlPageSize = 20;//指定每页显示数
                        int pagenum = System.Convert.ToInt32(Request.QueryString["Page"]);

                        // The !IsPostBack part is always true here, since this code sits inside
                        // the GET-only block.
                        if (Request.Cookies["schoolRegkey"] != null && !IsPostBack)
                        {
                            searchText.Text = Request.Cookies["schoolRegkey"]["keyText"];
                            //在后退操作的时候使用上次查看的cookies
                        }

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

                        Manage.Visible = true;
                        // The left join keeps messages whose school has no profile, with the t2
                        // columns then null. Both tables have id and slname, so they are aliased
                        // t1id, t2id, t1slname and t2slname to keep them apart.
                        RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("t1.id t1id, t2.id t2id, t1.slname t1slname, sl_title, t2.slname t2slname, sl_time, sl_color", "School_Message t1 left join School_Basemeans t2 on (t1.slname=t2.sllogname)", "t1.slname like '%" + SqlStr(searchText.Text) + "%'", "t1.id", "t1.id desc", pagenum, SqlPageSize, out pagetotnum, out pagecount);
                        RP1.DataBind();

                        paging.InnerHtml = ClassLibrary1.Paginator.Pagination(pagenum, pagecount, pagetotnum);//为了分页不翻页时传参varkey，不要用函数wzPagination，它是不传参varkey的，用pagination函数

                        Session["url"] = Request.Url.ToString();


                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Deletes all checked messages in one statement, with SqlList turning "3,7" into '3','7',
        /// then returns with Response.Redirect instead of a JsWindows message.
        /// </summary>
        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "DelSchool")) NoPurview();
            else
            {
                MysqlExecute("delete from School_Message where id in (" + SqlList(s_check) + ")");
                Response.Redirect(Session["url"].ToString());
            }
        }
        /// <summary>
        /// Checks LookSchool, the same right needed to view the list.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "LookSchool"))
            {
                NoPurview();
                return;
            }
            string title, content;
            string id = q("id");
            // Title and content pass through MyFormatstr, while color and id use SqlStr before
            // being quoted into the update.
            title = MyFormatstr(message_title.Text.Trim());
            content = MyFormatstr(message_Content.Text.Trim());
            string color = TitleColor.SelectedValue;
            MysqlExecute("update School_Message set sl_title='" + title + "',sl_Content='" + content + "',sl_color='" + SqlStr(color) + "' where id='" + SqlStr(id) + "'");
            JsWindows("修改成功", Session["url"].ToString());
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted literal; null passes through.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Escapes quotes, then splits on commas into separate quoted literals; null becomes ''.
        /// </summary>
        private static string SqlList(string value)
        {
            return "'" + (value ?? "").Replace("'", "''").Replace(",", "','") + "'";
        }
        
    }
}
