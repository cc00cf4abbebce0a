/*
 * Lists school profile rows with paging and search, and acts on one row based on the Action query
 * value: dl signs in as that school, Del deletes the profile, and APic1/APic0 and
 * VipIsPast1/VipIsPast0 set fixed status texts. Apart from dl, the list-building code still runs
 * after the action's JsWindows call on the same request. The search term lives in the schoolRegkey
 * cookie shared with the other school pages, and Session["url"] holds the list address that action
 * messages return to.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Code;
using System.Data.SqlClient;

namespace BrivaNor.Admin
{
    public partial class Admin_School_Basemeans : Class1
    {
        string session;
        string s_check;//获得被选中项
        Code.Admin CA = new Code.Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"];//当前登录管理员[name]字段
            
            // The LookSchool check runs only on a GET; postbacks such as the delete button skip it
            // and rely on del_button_Click's own DelSchool check.
            if ((!IsPostBack) && CA.Exists_Purview(session, "LookSchool"))
            {
                NoPurview();
                return;
            }
          
            s_check = Request["checkbox"];//所选复选框的值3

            if (q("Action") == "dl")
            {
                // The dl action is handled before the edit and delete purview checks and uses only
                // the slname query value, which Signin receives.
                BrivaNor.BLL.School.Account.Signin(q("slname"));
                JsWindows("代理成功，请直接进入【院校后台】进行账号管理。", "/School/account");
            }
            else
            {
                // One guard for all four status actions: each needs EditSchool, and a true
                // Exists_Purview result counts as not having it.
                if ((q("Action") == "APic1" || q("Action") == "APic0" || q("Action") == "VipIsPast1" || q("Action") == "VipIsPast0") && CA.Exists_Purview(session, "EditSchool"))
                {
                    NoPurview();
                    return;
                }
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
                        MysqlExecute("delete from [School_Basemeans] where id='" + SqlStr(id) + "'");
                        // Session["url"] is set only once a list has been shown, so an action
                        // reached with no earlier list view in this session finds null and
                        // ToString throws.
                        JsWindows("删除成功", Session["url"].ToString());
                    }
                }
                else if (q("Action") == "APic1")
                {
                    // The status column holds literal text, so code reading imgIsPast must compare
                    // against these exact strings.
                    MysqlExecute("update School_Basemeans set imgIsPast='通过图片招聘' where id='" + SqlStr(q("id")) + "'");
                    JsWindows("操作成功", Session["url"].ToString());
                }
                else if (q("Action") == "APic0")
                {
                    MysqlExecute("update School_Basemeans set imgIsPast='申请图片招聘' where id='" + SqlStr(q("id")) + "'");
                    JsWindows("操作成功", Session["url"].ToString());
                }
                #region 创客VIP2018
                else if (q("Action") == "VipIsPast1")
                {
                    // vipIsPast also stores its state as literal text, set the same way for
                    // approve and reject.
                    MysqlExecute("update School_Basemeans set vipIsPast='通过审核' where id='" + SqlStr(q("id")) + "'");
                    JsWindows("操作成功", Session["url"].ToString());
                }
                else if (q("Action") == "VipIsPast0")
                {
                    MysqlExecute("update School_Basemeans set vipIsPast='未通过审核' where id='" + SqlStr(q("id")) + "'");
                    JsWindows("操作成功", Session["url"].ToString());
                }
                #endregion
                #region 管理

                // Runs on every request that is not dl, including right after an action, so the
                // page shows the list as it stands after the change.
                int SqlPageSize = 20;//指定每页显示数
                // Convert.ToInt32 of a missing Page value returns 0; how page 0 is treated is left
                // to Paginator.
                int pagenum = System.Convert.ToInt32(Request.QueryString["Page"]);

                if (Request.Cookies["schoolRegkey"] != null && !IsPostBack)
                {
                    searchText.Text = Request.Cookies["schoolRegkey"]["keyText"];
                    //在后退操作的时候使用上次查看的cookies
                }

                // Rewrites the shared cookie only when it is absent or its term differs from the
                // box, restarting the expiry each time.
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

                // Unlike the account list, this queries School_Basemeans alone and filters on
                // sllogname; an empty box matches every row.
                RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "School_Basemeans", "sllogname like '%" + SqlStr(searchText.Text) + "%'", "id", "id desc", pagenum, SqlPageSize, out pagetotnum, out pagecount);
                RP1.DataBind();

                paging.InnerHtml = ClassLibrary1.Paginator.Pagination(pagenum, pagecount, pagetotnum);//为了分页不翻页时传参varkey，不要用函数wzPagination，它是不传参varkey的，用pagination函数

                Session["url"] = Request.Url.ToString();


                #endregion
            }
        }

        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "DelSchool")) NoPurview();
            else
            {
                // SqlList turns the posted "3,7" into '3','7' for the IN list; with nothing
                // checked the list is just ''.
                MysqlExecute("delete from [School_Basemeans] where id in (" + SqlList(s_check) + ")");

                JsWindows("删除成功", Session["url"].ToString());
            }
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted literal; null passes through.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Escapes quotes first, then turns each comma into quote-comma-quote, so every value
        /// becomes its own quoted literal.
        /// </summary>
        private static string SqlList(string value)
        {
            return "'" + (value ?? "").Replace("'", "''").Replace(",", "','") + "'";
        }
    }
}
