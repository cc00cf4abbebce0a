/*
 * Administers uploaded videos. On a first GET, Page_Load checks rights, applies any single-video
 * action named in the Action query value (recommend level, approval, delete), and then lists the
 * Video table twenty rows per page, filtered by user class and the zt value. The values in dh and
 * dh2 match those Action and zt cases. The public helpers run per row while the Repeater binds and
 * read the current row through Eval. The delete button removes the file and the row of each
 * checked video. Session["url"] keeps the listing address that the actions pass back to JsWindows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClassLibrary1;
using BrivaNor.Code;
using System.Data.SqlClient;
using System.Data;
using System.IO;
namespace BrivaNor.Admin
{
    public class Admin_VideoManage : Class1
    {
        public string fenlei;
        public List<ClassLibrary1.strClass.dhClass> dh=new List<ClassLibrary1.strClass.dhClass>();
        public List<ClassLibrary1.strClass.dhClass> dh2 = new List<ClassLibrary1.strClass.dhClass>();
        private SqlDataReader dr_del;
        private string session;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Panel Rp1_Panel;
        protected Repeater RP1;
        protected Button del_Button;
        protected System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected void Page_Load(object sender, EventArgs e)
        {
            
            AdminLogin();
            string action = q("Action");
            #region
            dh.Add(new ClassLibrary1.strClass.dhClass("", "所有企业"));
            dh.Add(new ClassLibrary1.strClass.dhClass("Person", "个人简历视频"));
            dh.Add(new ClassLibrary1.strClass.dhClass("Company", "企业简历视频"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("", "所有视频"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("4", "未审核"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("5", "已经审核"));

            #endregion
            session = Request.Cookies["AdminUser"]["Name"];

            // ---- 操作权限验证 ----
            BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();

            // Rights come in three tiers: LookVideo for any use of the page, EditVideo for the
            // recommend and approval actions, and DelVideo for delete. A true result from
            // Exists_Purview stops the request.
            if (CA.Exists_Purview(session, "LookVideo")) { NoPurview(); return; }
            if (action == "tj" || action == "pt" || action == "top" || action == "approve" || action == "cancelapprove")
            {
                if (CA.Exists_Purview(session, "EditVideo")) { NoPurview(); return; }
            }
            if (action == "Del")
            {
                if (CA.Exists_Purview(session, "DelVideo")) { NoPurview(); return; }
            }
            #region // 前台不允许使用的方法
            // Actions run only on a GET, so a link such as ?Action=tj&id=5 changes that video and
            // then calls JsWindows with the stored listing address.
            if (!this.IsPostBack)
            {
                string pageurl = Convert.ToString(Request.UrlReferrer);
                if (action == "tj")
                {
                    // Videotj has three levels: pt sets 0, tj sets 1 and top sets 2, which isPast
                    // shows as ×, √ and √√.
                    string id_tj = SafeId(q("id"));
                    MysqlExecute("update Video set Videotj=1 where id='" + id_tj + "'");
                    // Session["url"] is set only at the end of a listing render, so these actions
                    // need a listing to have been viewed earlier in the session; otherwise
                    // ToString is called on null.
                    JsWindows("该视频已经被设置为推荐模式", Session["url"].ToString());
                }
                if (action == "pt")
                {
                    string id_pt = SafeId(q("id"));
                    MysqlExecute("update Video set Videotj=0 where id='" + id_pt + "'");
                    JsWindows("该视频已经被设置为普通模式", Session["url"].ToString());
                }
                if (action == "top")
                {
                    string id_top = SafeId(q("id"));
                    MysqlExecute("update Video set Videotj=2 where id='" + id_top + "'");
                    JsWindows("该视频已经被设置为首页推荐模式", Session["url"].ToString());
                }

                if (action == "Del")
                {
                    // SafeId returns only digits, so the id can go into the SQL quoted or
                    // unquoted; an id that does not parse becomes 0.
                    string id_del = SafeId(q("id"));
                    dr_del = MyDataReader("select UserClass, VideoUrl from Video where id='" + id_del + "'");
                    if (dr_del.Read())
                    {
                        // Both branches delete the file at the stored VideoUrl, and the row is
                        // deleted only when it was found.
                        if (dr_del[0].ToString() == "个人")
                        {
                            File.Delete(Server.MapPath(dr_del[1].ToString()));
                        }
                        else
                        {
                            File.Delete(Server.MapPath(dr_del[1].ToString()));
                        }
                        MysqlExecute("delete from Video where id=" + id_del);
                    }
                    dr_del.Close(); dr_del.Dispose();
                    JsWindows("删除完成。", Session["url"].ToString());
                }

                if (action == "approve")
                {
                    BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery("update Video set Approved=1 where id=" + SafeId(q("id")) + " ");
                    // These two actions go back to the referring page rather than Session["url"].
                    JsWindows("已经审核", pageurl);
                }

                if (action == "cancelapprove")
                {
                    BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery("update Video set Approved=0 where id=" + SafeId(q("id")) + " ");
                    JsWindows("已经取消审核", pageurl);
                }
                #endregion

                int pageSize = 20; // 每页行数
                // A missing Page value converts to 0, while a non-numeric one throws
                // FormatException.
                int page = Convert.ToInt32(Request.QueryString["Page"]); // 页数
                string searchSql, searchSql2;
                switch (action)
                {
                    case "Person":
                        searchSql = "UserClass='个人'";
                        break;
                    case "Company":
                        searchSql = "UserClass='企业'";
                        break;
                    default:
                        // The default keeps the condition non-empty, so the zt filters below can
                        // always append " and ...".
                        searchSql = "UserClass <> ''";
                        break;
                }
                switch (q("zt"))
                {
                    // zt 1 to 3 filter by Videotj in reverse order: 1 selects 2, 2 selects 1 and 3
                    // selects 0. Values 4 and 5 select unapproved and approved rows, and any other
                    // value adds no filter.
                    case "1":
                        searchSql2 = " and Videotj = '2'";
                        searchSql += searchSql2;
                        break;
                    case "2":
                        searchSql2 = " and Videotj = '1'";
                        searchSql += searchSql2;
                        break;
                    case "3":
                        searchSql2 = " and Videotj = '0'";
                        searchSql += searchSql2;
                        break;
                     case "4":
                        searchSql2 = " and Approved = 0";
                        searchSql += searchSql2;
                        break;
                    case "5":
                        searchSql2 = " and Approved = 1";
                        searchSql += searchSql2;
                        break;
                    default:
                        break;
                }

                int pageCount, totalRecords;
                // MyExecutePage gets the column list, table, condition, key column, sort, page and
                // page size, and returns the page and row totals that the pager uses.
                RP1.DataSource = Paginator.MyExecutePage("*", "Video", searchSql, "id", "id desc", page, pageSize, out pageCount, out totalRecords).DefaultView;
                RP1.DataBind();
                paging.InnerHtml = Paginator.wzPagination(page, totalRecords, pageCount);
                // Stored after binding, so later actions and deletes can return to this exact
                // filtered page.
                Session["url"] = Request.Url.ToString();

            }
        }

        /// <summary>
        /// Turns query text into an integer string: "12" gives "12", while "12abc", an empty string
        /// or null fail TryParse and give "0".
        /// </summary>
        private static string SafeId(string value)
        {
            int id;
            int.TryParse(value, out id);
            return id.ToString();
        }

        /// <summary>
        /// Keeps each comma-separated part that parses as an integer, so "3, x,7" gives "3,7". When
        /// no part parses it returns "0", so "in (0)" is still valid SQL.
        /// </summary>
        private static string SafeIdList(string value)
        {
            List<string> ids = new List<string>();
            foreach (string part in (value ?? "").Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id)) { ids.Add(id.ToString()); }
            }
            return ids.Count > 0 ? string.Join(",", ids) : "0";
        }

        /// <summary>
        /// For the row being bound, looks up the first Video row with the same UserName. A 个人 user
        /// links to the resume page with that video's id; any other user links to the company page
        /// built from UserName. No match returns null.
        /// </summary>
        public string goUrl()
        {
            string str=null;
            string _userclass = this.Eval("UserClass").ToString();
            string wcSql = "select id from Video where UserName=@UserName";
            using (SqlDataReader dr = DbHelper.ExecuteReader(CommandType.Text, wcSql, new SqlParameter("@UserName", Convert.ToString(this.Eval("UserName")))))
            {
                if (dr.Read())
                {
                    if (_userclass == "个人")
                    {
                        str = "/PersonHome/Resume.aspx?id=" + dr[0].ToString();
                    }
                    else
                    {
                         str = "/companyhome/company.aspx?pn=" + this.Eval("UserName") + ".html";
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Returns the notice only when no Video row has the bound row's UserName, and null
        /// otherwise, which renders as nothing.
        /// </summary>
        public string FileExists()
        {
            string str = null;
            string _userclass = this.Eval("UserClass").ToString();
            string wcSql = "select id from Video where UserName=@UserName";
            using (SqlDataReader dr= DbHelper.ExecuteReader(CommandType.Text,wcSql, new SqlParameter("@UserName", Convert.ToString(this.Eval("UserName")))))
            {
                if (!dr.Read())
                {
                    str="<br />【该视频所属企业已不存在，删除视频可节省空间。】";
                }
            }
            return str;
        }

        public string isPast()
        {
            string ispast = this.Eval("Videotj").ToString();
            if (ispast == "1") { return "<span style='color:red;'>√</span>"; }
            else if (ispast == "2") { return "<span style='color:red;'>√√</span>"; }
            else { return "×"; }
        }

        public string ApprovedLabel()
        {
            if (this.Eval("Approved") is DBNull)
            {
                return "×";
            }
            else if (Convert.ToBoolean(this.Eval("Approved")))
            {
                return "<span style='color:red;'>√</span>";
            }
            else
            {
                return "×";
            }
        }

        /// <summary>
        /// Offers to cancel approval when Approved is true and to approve otherwise.
        /// </summary>
        public string ApproveBtnLink()
        {
            if (Convert.ToBoolean(this.Eval("Approved")))
            {
                return "取消审核";
            }
            else
            {
                return "审核";
            }
        }

        #region
        protected void del_Button_Click(object sender, EventArgs e)
        {
            if (new BrivaNor.Code.Admin().Exists_Purview(session, "DelVideo")) { NoPurview(); return; }
            // Checkboxes that share the name checkbox post their checked values as one
            // comma-joined string, which SafeIdList reduces to integers.
            string str = SafeIdList(Request.Form["checkbox"]);
            DataTable dt = MyDataSet("select UserClass, VideoName, VideoUrl from Video where id in (" + str + ")", "delVideo").Tables[0];
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // 个人 videos are found by VideoUrl, others under /Company/movie/ by VideoName.
                    // File.Delete does not throw when the file is already missing.
                    if (dr[0].ToString() == "个人")
                    {
                        File.Delete(Server.MapPath(dr[2].ToString()));
                    }
                    else
                    {
                        File.Delete(Server.MapPath("/Company/movie/" + dr[1]));
                    }
                }
                // The rows are deleted only after every file delete has succeeded; when no rows
                // match, nothing is deleted and no message is shown.
                MysqlExecute("delete from Video where id in (" + str + ")");
                JsWindows("删除完成。", Session["url"].ToString());
            }
        }
        #endregion
    }
}
