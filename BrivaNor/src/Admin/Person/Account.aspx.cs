/*
 * Serves the admin list of registered person accounts and, depending on the action value in the
 * request, changes an account's status or audit flag, exports joined profile data as an Excel
 * table, opens the password form, or deletes accounts. Page_Load reads the admin name from the
 * AdminUser cookie and checks the view right first. It then handles each action in turn: the
 * status and audit actions end the response, and the edit action returns, before BindCtrls runs.
 * BindCtrls builds the filter lists, keeps the search text in a cookie, pages Person_Login
 * left-joined to Person_Basemeans, and saves the page URL in Session["url"] for the button
 * handlers to return to.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using ClassLibrary1;
using System.Data;
using BrivaNor.Code;
using LitJson;
using System.Xml;
using System.Text;
using System.Web.Security;
using System.Data.SqlClient;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Person.Resume;

namespace BrivaNor.Admin.Person
{
    public partial class Account : Class1
    {
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();

        /// <summary>
        /// 筛选下拉框
        /// </summary>
        public List<strClass.dhClass> dh = new List<strClass.dhClass>();

        /// <summary>
        /// 时间段下拉框
        /// </summary>
        public List<strClass.dhClass> dh2 = new List<strClass.dhClass>();

        /// <summary>
        /// 值只为用户名
        /// </summary>
        private string session;
        /// <summary>
        /// Region value from AdminLoginBll.Region. "-1" means no HostClass filter; any other value
        /// is cleaned by IdList and put into an IN list.
        /// </summary>
        private string Pruview;
        /// <summary>
        /// Comma-separated ids posted by the list checkboxes, read on every load so
        /// del_button_Click can split them.
        /// </summary>
        private string s_check;
        /// <summary>
        /// Text of the Promote/Number node in promote.config, set on each request that reaches that
        /// step.
        /// </summary>
        public string promoteNum;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            //取出session
            session = Request.Cookies["AdminUser"].Values["name"];
            Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);

            // A true result from Exists_Purview refuses the admin. Code "09" guards the whole
            // page, so it runs before any action; "10" guards editing, "11" deleting, and "12"
            // status and audit changes.
            if (CA.Exists_Purview(session, "09") == true)//查看菜单权限
            {
                NoPurview();
                return;
            }

            s_check = Request["checkbox"];

            #region 切换审核状态

            if (q("action") == "status")
            {
                if (CA.Exists_Purview(session, "12") == true)//审核权限
                {
                    NoPurview();
                    return;
                }
                string id = MyFormatstr(Request["id"]);
                // int.Parse throws on a missing or non-numeric status, so callers must send a
                // number.
                var status = int.Parse(Request["status"]);

                var model = new BrivaNor.Code.Person_Login(int.Parse(id))
                {
                    status = status,
                };

                model.Update();

                // Writes "0" as the reply and ends the response, so the list below is never
                // rendered for this request.
                Response.Write("0");
                Response.End();
            }

            #endregion

            #region 导出到EXCEL

            if (q("action") == "toexcel")
            {
                StringBuilder strtab = new StringBuilder();

                strtab.Append("<table border=\"1\">");

                strtab.Append("<thead>");
                strtab.Append("<tr><th  style=\"background-color:yellow\" colspan=\"1\" align=\"center\">个人基本资料</th></tr>");
                strtab.Append("</thead>");
                strtab.Append("<tbody>");
                // Gives one row per account that has both a Person_Basemeans row and a matching
                // EducationType row; the inner joins leave out accounts lacking either.
                foreach (DataRow dr in MyDataSet(@"select pl.username, pb.*, edu.name as eduname  from Person_Login pl join Person_Basemeans pb on (pl.username=pb.pname) join EducationType edu on (edu.id=pb.EducationTypeID)", "tb1").Tables[0].Rows)
                {
                    strtab.Append("<tr>");
                    strtab.AppendFormat("<th>{0}</th>", dr["username"]);
                    strtab.AppendFormat("<th>{0}</th>", dr["realname"]);
                    strtab.AppendFormat("<th>{0}</th>", dr["sex"]);
                    strtab.AppendFormat("<th>{0}</th>", "生日：" + dr["birthday"]);
                    strtab.AppendFormat("<th>{0}</th>", dr["xianjudi"]);
                    strtab.AppendFormat("<th>{0}</th>", "身份证：" + dr["idcode"]);
                    strtab.AppendFormat("<th>{0}</th>", dr["race"]);
                    strtab.AppendFormat("<th>{0}</th>", "专业：" + dr["professional"]);
                    strtab.AppendFormat("<th>{0}</th>", "毕业院校：" + dr["school"]);
                    strtab.AppendFormat("<th>{0}</th>", dr["nengli"]);
                    strtab.AppendFormat("<th>{0}</th>", dr["Personintro"]);
                    strtab.AppendFormat("<th>{0}</th>", dr["address"]);
                    strtab.AppendFormat("<th>{0}</th>", dr["mobile"]);
                    strtab.AppendFormat("<th>{0}</th>", dr["oicq"]);
                    strtab.AppendFormat("<th>{0}</th>", dr["email"]);

                    // Studyhis holds either plain text or a JSON object with an Items array. A
                    // value containing "Items" is parsed; anything else is written as is.
                    string Studyhis = dr["Studyhis"].ToString();
                    if (Studyhis.Contains("Items"))
                    {
                        JsonData jd = LitJson.JsonMapper.ToObject(Studyhis);
                        // Items are walked from last to first, one cell each, so three items come
                        // out in the order 2, 1, 0.
                        for (int i = jd["Items"].Count - 1; i > -1; i--)
                        {
                            strtab.AppendFormat("<th>{0}</th>",
                                jd["Items"][i]["Date"].ToString() + "就读于"
                                + jd["Items"][i]["SchoolName"].ToString()
                                + "学历为" + jd["Items"][i]["EducationTypeName"].ToString()
                                + "\r\n");
                        }
                    }
                    else
                    {
                        strtab.AppendFormat("<th>{0}</th>", Studyhis);
                    }
                    strtab.Append("</tr>");

                }
                strtab.Append("</tbody>");

                strtab.Append("</table>");

                strClass.ExportToExcel("application/ms-excel", "个人基本资料.xls", strtab.ToString());
            }

            #endregion

            // Loaded on every request that passes the earlier actions, including plain list views;
            // a missing file or node makes this throw.
            XmlDocument xml = new XmlDocument();
            xml.Load(Server.MapPath("/config/promote.config"));
            promoteNum = xml.SelectSingleNode("Promote/Number").InnerText;

            //审核
            if (q("action") == "audit")
            {
                if (CA.Exists_Purview(session, "12") == true)//审核权限
                {
                    NoPurview();
                    return;
                }
                var id = MyFormatstr(Request["id"]);
                var audit = int.Parse(Request["audit"]);

                var model = new BrivaNor.Code.Person_Login(int.Parse(id))
                {
                    audit = audit,
                };
                model.Update();

                // Only accounts with a promoteUser value touch a promote record. promoteUser is
                // parsed as that record's integer id, and its successCount goes up by one on each
                // audit call.
                if (!string.IsNullOrEmpty(model.promoteUser))//经推广注册的会员才计入推广成功数
                {
                    BrivaNor.Code.promote promoteModel = new BrivaNor.Code.promote(Convert.ToInt32(model.promoteUser));

                    promoteModel.successCount = promoteModel.successCount + 1;
                    promoteModel.Update();
                }

                Response.Write("0");
                Response.End();

            }

            #region 编辑

            if (q("Action") == "Edit")
            {
                if (CA.Exists_Purview(session, "10") == true)//修改菜单权限
                {
                    NoPurview();
                    return;
                }
                // Swaps the list panel for the password panel and returns before BindCtrls, so the
                // repeater is not bound in edit mode.
                Manage.Visible = false;
                EditPwd.Visible = true;
                // SqlText doubles any quotes in the id. Rows[0] needs the id to match an existing
                // row.
                DataSet dt1 = MyDataSet("select * from Person_Login where id='" + SqlText(q("id")) + "'", "editLogin");
                DataRow dr = dt1.Tables[0].Rows[0];
                Label1.Text = dr["id"].ToString();
                Label2.Text = dr["username"].ToString();
                return;
            }

            #endregion

            #region 删除

            else if (q("Action") == "Del")
            {
                if (CA.Exists_Purview(session, "11") == true)//删除菜单权限
                {
                    NoPurview();
                    return;
                }

                // After the message, control falls through to BindCtrls, so the list is still
                // bound.
                BrivaNor.BLL.Person.Account.Delete(Convert.ToInt32(q("id")));
                JsWindows("删除成功");// 注：参数一为提示信息；参数二为跳转页面
            }

            #endregion

            #region 绑定下拉框

            BindCtrls();


            #endregion

        }


        /// <summary>
        /// Fills both filter lists, keeps the search text in a cookie, builds the extra WHERE text
        /// and binds one page of accounts to RP1. The dh values "n" and "y" and the dh2 day counts
        /// match the cases handled below.
        /// </summary>
        private void BindCtrls()
        {
            this.dh.Add(new strClass.dhClass("", "所有注册信息用户"));
            this.dh.Add(new strClass.dhClass("n", "未填写信息用户"));
            this.dh.Add(new strClass.dhClass("y", "已填写信息用户"));

            this.dh2.Add(new strClass.dhClass("", "所有"));
            this.dh2.Add(new strClass.dhClass("1", "一天内"));
            this.dh2.Add(new strClass.dhClass("3", "三天内"));
            this.dh2.Add(new strClass.dhClass("7", "一周内"));
            this.dh2.Add(new strClass.dhClass("30", "一月内"));
            this.dh2.Add(new strClass.dhClass("183", "半年内"));
            this.dh2.Add(new strClass.dhClass("365", "一年内"));
            this.dh2.Add(new strClass.dhClass("366", "一年外"));

            int pagesize = 20;
            // A missing Page value gives Convert.ToInt32 a null string, which returns 0.
            int nowpage = Convert.ToInt32(Request.QueryString["Page"]);

            // On first load the search box is refilled from the cookie; on postbacks the posted
            // text is kept.
            if (Request.Cookies["key"] != null)
            {
                if (!IsPostBack)
                {
                    this.searchText.Text = Request.Cookies["key"]["keyText"];
                }
            }

            // Rewrites the cookie whenever it is missing or holds other text, which gives it a
            // fresh ten-minute life.
            if (Request.Cookies["key"] == null || Request.Cookies["key"]["keyText"] != this.searchText.Text)
            {
                HttpCookie cookie = new HttpCookie("key");
                cookie["keyText"] = this.searchText.Text;
                this.searchText.Text = cookie["keyText"];
                cookie.Expires = DateTime.Now.AddMinutes(10);
                Response.Cookies.Add(cookie);
            }

            Int32 pagecount;
            Int32 totalcounts;

            string sql2 = null;

            // Example: a region value "3, 5;x" becomes " and HostClass in (3,5)".
            if (Pruview != "-1")
            {
                sql2 = " and HostClass in (" + IdList(Pruview) + ")";
            }

            if (q("Action") == "n")
            {
                sql2 += " and t2.realname = ''";
            }

            if (q("Action") == "y")
            {
                sql2 += " and t2.realname <> ''";
            }


            // DATEDIFF(day, ...) counts midnight boundaries between LoginTime and now, so "1" also
            // keeps logins from late yesterday. "366" selects logins more than 365 days ago.
            switch (q("day"))
            {
                case "1":
                    sql2 += " and datediff(day,LoginTime,getdate()) <= 1";
                    break;
                case "3":
                    sql2 += " and datediff(day,LoginTime,getdate()) <= 3";
                    break;
                case "7":
                    sql2 += " and datediff(day,LoginTime,getdate()) <= 7";
                    break;
                case "30":
                    sql2 += " and datediff(day,LoginTime,getdate()) <= 30";
                    break;
                case "183":
                    sql2 += " and datediff(day,LoginTime,getdate()) <= 183";
                    break;
                case "365":
                    sql2 += " and datediff(day,LoginTime,getdate()) <= 365";
                    break;
                case "366":
                    sql2 += " and datediff(day,LoginTime,getdate()) > 365";
                    break;
                default:
                    sql2 += "";
                    break;
            }

            // Passes columns, the joined source, a WHERE made of the username LIKE match plus
            // sql2, key t1.id, the order t1.id desc, and the page and size. pagecount and
            // totalcounts come back for the pager. Example: search "ann" with day "7" gives
            // t1.username like '%ann%' and datediff(day,LoginTime,getdate()) <= 7.
            DataTable dt2 = Paginator.MyExecutePage
                        (@"*", "Person_Login t1 left join Person_Basemeans t2 on (t1.username=t2.pname)",
                        "t1.username like '%" + SqlText(this.searchText.Text) + "%'" + sql2,
                            "t1.id", "t1.id desc",
                            nowpage, pagesize,
                            out pagecount, out totalcounts);
            this.RP1.DataSource = dt2;

            this.RP1.DataBind();
            this.paging.InnerHtml = Paginator.wzPagination(nowpage, totalcounts, pagecount);
            // Stored so Button2_Click and del_button_Click can send the admin back to this same
            // filtered page.
            Session["url"] = Request.Url.ToString();
        }

        /// <summary>
        /// Uses the id from the edit page's query string. Session["url"] must already be set by an
        /// earlier list view, or ToString throws.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            string pwd = TextBox2.Text.Trim();

            if (CA.Exists_Purview(session, "10") == true)//修改菜单权限
            {
                NoPurview();
                return;
            }

            BrivaNor.BLL.Person.Account.ChangePassword(Convert.ToInt32(q("id")), pwd);

            JsWindows("修改成功", Session["url"].ToString());
        }

        /// <summary>
        /// 显示sj
        /// </summary>
        /// <returns></returns>
        public string showsj()
        {
            // Called once per row while RP1 binds, so each row costs one extra query against
            // Person_Basemeans.
            string pname = this.Eval("username").ToString();
            string returnValue = null;
            string sqlstr = "select * from Person_Basemeans where pname='" + SqlText(pname) + "'";
            DataTable rds = MyDataSet(sqlstr, "showsj").Tables[0];

            if (rds.Rows.Count > 0)
            {
                // Age is the current year minus the birth year, so a birthday not yet reached this
                // year counts one year high. A DBNull birthday leaves the age out.
                returnValue = "<a href='/PersonHome/Resume.aspx?pname=" + HttpUtility.HtmlEncode(Convert.ToString(rds.Rows[0]["pname"])) + "' target='_blank'>资料：" + HttpUtility.HtmlEncode(Convert.ToString(rds.Rows[0]["realname"])) + "," + HttpUtility.HtmlEncode(Convert.ToString(rds.Rows[0]["sex"])) + ", " + (rds.Rows[0]["Birthday"] is DBNull ? "" : (System.DateTime.Now.Year - Convert.ToDateTime(rds.Rows[0]["Birthday"]).Year).ToString() + "岁,") + "现居:" + HttpUtility.HtmlEncode(Convert.ToString(rds.Rows[0]["xianjudi"])) + "</a>";
            }
            else
            {
                returnValue = "<span style='color:blue'>※该会员未填写任何资料※</span>";
            }

            return returnValue;
        }

        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "11") == true)//删除菜单权限
            {
                NoPurview();
                return;
            }

            try
            {
                // When no box is ticked, s_check is null, Split throws and control goes to the
                // outer catch. Each id that fails to convert or delete is skipped on its own.
                string[] s = s_check.Split(',');
                foreach (string sql_id in s)
                {
                    try
                    {
                        BrivaNor.BLL.Person.Account.Delete(Convert.ToInt32(sql_id));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch
            {
                JsWindows("删除成功", Session["url"].ToString());
            }
            finally
            {
                JsWindows("删除成功", Session["url"].ToString());
            }
            BindCtrls();
        }

        /// <summary>
        /// Doubles single quotes so a value fits inside a quoted SQL literal: O'Neil becomes
        /// O''Neil, and null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only digits and commas for use in an IN list or numeric test: "12, 7a" becomes
        /// "12,7".
        /// </summary>
        private static string IdList(string value)
        {
            return value == null ? null : System.Text.RegularExpressions.Regex.Replace(value, "[^0-9,]", "");
        }
    }
}
