/*
 * Runs the admin list of hunter company records in Hunter_gs_Basemeans. Each load checks the admin
 * login and fills the two filter option lists. It then handles the action named in the query:
 * status change, account switch, password edit or delete. Finally it builds a SQL WHERE text from
 * search, region, status and age filters and binds a paged Repeater. Each admin action except the
 * account switch first calls Exists_Purview with a code, and a true result leads to NoPurview.
 * User text is put into SQL only through SqlEscape or SqlIdList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using ClassLibrary1;
using BrivaNor.Code;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.Hunter;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Person.Resume;
using BrivaNor.Model.Hunter;
using HHLimit;

namespace BrivaNor.Admin.Hunter
{
    public partial class Hunter_Company : Class1
    {
        /// <summary>
        /// 搜索条件选项
        /// </summary>
        public List<ClassLibrary1.strClass.dhClass> dh = new List<ClassLibrary1.strClass.dhClass>();
        /// <summary>
        /// Values are day counts for the age filter; "366" is read specially below as older than
        /// one year.
        /// </summary>
        public List<ClassLibrary1.strClass.dhClass> day = new List<ClassLibrary1.strClass.dhClass>();
        /// <summary>
        /// Set from the "checkbox" request value in Page_Load, which ASP.NET runs before
        /// del_button_Click reads it.
        /// </summary>
        string s_check;
        public string paging;
        /// <summary>
        /// A separate Class1 instance; some branches read request values through it, others through
        /// the inherited q.
        /// </summary>
        private Class1 c1 = new Class1();
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // An empty value means no status filter.
            dh.Add(new ClassLibrary1.strClass.dhClass("", "所有猎头公司"));
            dh.Add(new ClassLibrary1.strClass.dhClass("0", "未通过审核"));
            dh.Add(new ClassLibrary1.strClass.dhClass("1", "已通过审核"));

            day.Add(new ClassLibrary1.strClass.dhClass("", "所有"));
            day.Add(new ClassLibrary1.strClass.dhClass("1", "一天内"));
            day.Add(new ClassLibrary1.strClass.dhClass("3", "三天内"));
            day.Add(new ClassLibrary1.strClass.dhClass("7", "一周内"));
            day.Add(new ClassLibrary1.strClass.dhClass("30", "一月内"));
            day.Add(new ClassLibrary1.strClass.dhClass("183", "半年内"));
            day.Add(new ClassLibrary1.strClass.dhClass("365", "一年内"));
            day.Add(new ClassLibrary1.strClass.dhClass("366", "一年外"));
            Code.Admin CA = new Code.Admin();
            // Read after AdminLogin; the indexer needs the AdminUser cookie to exist.
            string session = Request.Cookies["AdminUser"]["name"];
            s_check = Request["checkbox"];
            #region 审核公......
            // int.Parse on the form fields throws when id or status is missing or not numeric.
            if (c1.q("action") == "shenhe")
            {
                if (CA.Exists_Purview(session, "16_0"))
                {
                    NoPurview();
                    return;
                }
                string status = c1.F("status");
                string id = c1.F("id");

                Hunter_gs_Basemeans bm = new Hunter_gs_Basemeans(int.Parse(id));
                bm.status =int.Parse(status)  ;

                bm.Update();


                JsonWrite(0, "以改变审核状态");
            }
            // Signs out the hunter, company and person accounts, writes hunter_gs and its key
            // cookie for the company id in "cid", then opens the hunter company site.
            if (q("action") == "dl")
            {
                BrivaNor.BLL.Hunter.Account.LoginOut();
                BrivaNor.BLL.Company.Account.SignOut();
                BrivaNor.BLL.Person.Account.SignOut();
                c1.WriteCookie("hunter_gs", q("cid"), 24);
                c1.WriteCookie("hunter_gs_key", BrivaNor.BLL.Hunter.Account.FormatCookie("hunter_gs", q("cid")), 24);
                Response.Redirect("/lietou_company/default.aspx");
            }
            
            // Stores md5 of the new password "p" for the record with that id.
            if (q("action") == "edit")
            {
                if (CA.Exists_Purview(session, "14"))
                {
                    NoPurview();
                    return;
                }
                else
                {
                    String pwd = Request["p"];
                    String id = Request["id"];
                    Hunter_gs_Basemeans gs = new Hunter_gs_Basemeans(int.Parse(id));
                    gs.pwd = md5(pwd);
                    gs.Update();
                    JsonWrite(0, "修改完成");
                }
            }
            #endregion
            #region 删除===========

            // Example: id "12" deletes row 12; "12a" becomes "id=NULL", which matches no row.
            if (q("Action") == "Del")
            {
                if (CA.Exists_Purview(session, "15"))
                {
                    NoPurview();
                    return;
                }
                else
                {
                    string id = q("id");
                    MysqlExecute("delete from [Hunter_gs_Basemeans] where id=" + SqlIdList(id));

                    Response.Redirect(Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : Request.Path, true);
                }
            }
            #endregion

            #region 显示

            string _CA = null;
            // The always-true "id>0" lets every later filter start with " and ".
            string c_sql = " id>0 ";
            // Searches only when the submitted button value equals the search caption.
            if (Request["searchButton"] == "搜 索")
            {
                c_sql = c_sql + " and Companyname like '%" + SqlEscape(Request["searchText"]) + "%'";
            }

            // Region returns "-1" for no region limit, otherwise the list used as address ids.
            _CA = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            if (CA.Exists_Purview(session, "13"))
            {
                NoPurview();
            }
            else
            {
                int pagesize = 30;
                int totalCount, pagecount;
                // A missing Page value converts to 0.
                int page = Convert.ToInt32(Request.QueryString["Page"]);
                if (_CA != "-1")
                {
                    // Example: "3,5" adds "addressID in (3,5)"; a malformed list gives "in
                    // (NULL)", which matches nothing.
                    c_sql = c_sql + @" and addressID in (" + SqlIdList(_CA) + ")";
                }

                // "1" keeps approved rows; any other non-empty type keeps status '0' or null.
                if (!string.IsNullOrEmpty(q("type")))
                {
                    if (q("type") == "1")
                    {
                        c_sql += " and status='1'";
                    }
                    else
                    {
                        c_sql += " and (status='0' or status is null)";
                    }
                }
                if (!string.IsNullOrEmpty(q("day")))
                {
                    // Example: day=7 adds "datediff(day,addtime,getdate()) <= '7'"; day=366 keeps
                    // rows older than 365 days.
                    c_sql = c_sql + (q("day") == "366" ? " and datediff(day,addtime,getdate()) > 365" : " and datediff(day,addtime,getdate()) <= '" + SqlEscape(q("day")) + "'");
                }
                // Arguments are the columns, table, WHERE text, key, order, page, page size and
                // the two totals written back.
                Repeater1.DataSource = Paginator.MyExecutePage("*", "Hunter_gs_Basemeans", c_sql, "id", "id desc", page, pagesize, out totalCount, out pagecount).DefaultView;
                Repeater1.DataBind();

                paging = Paginator.wzPagination(page, pagecount, totalCount);
            }
            #endregion
        }

        #region 是否上传图片==============================
        /// <summary>
        /// Called from the Repeater template while binding. It returns a linked icon when the row's
        /// sfzImg path is non-empty, otherwise a "no image" icon.
        /// </summary>
        public string sfzImg()
        {
            string sfzImg = Eval("sfzImg").ToString();
            if(!string.IsNullOrEmpty(sfzImg))

            sfzImg = string.Format("<a href='{0}'  target='_blank'><img border='0' src='../images/img.gif' width='13' height='13'></a>", sfzImg);
            else
                sfzImg = "<img src='../images/noimg.gif' width='13' height='13' title='未上传图片'>";

            return sfzImg;
        }
        /// <summary>
        /// Same rule for the OtherImg column.
        /// </summary>
        public string OtherImg()
        {
            string sfzImg = Eval("OtherImg").ToString();
            if(!string.IsNullOrEmpty(sfzImg))
            sfzImg = string.Format("<a href='{0}' target='_blank'><img border='0' src='../images/img.gif' width='13' height='13'></a>", sfzImg);
            else
                sfzImg = "<img src='../images/noimg.gif' width='13' height='13' title='未上传图片'>";

            return sfzImg;
        }
        /// <summary>
        /// Same rule for the yyzzImg column.
        /// </summary>
        public string yyzzImg()
        {
            string sfzImg = Eval("yyzzImg").ToString();
            if (!string.IsNullOrEmpty(sfzImg))
            sfzImg = string.Format("<a href='{0}' target='_blank'><img border='0' src='../images/img.gif' width='13' height='13'></a>", sfzImg);
            else
                sfzImg = "<img src='../images/noimg.gif' width='13' height='13' title='未上传图片'>";

            return sfzImg;
        }
        #endregion



        /// <summary>
        /// Bulk delete of the checked ids. With nothing checked, the list becomes NULL, so no row
        /// is deleted, but the success message is still shown.
        /// </summary>
        protected void del_button_Click(object sender, EventArgs e)
        {
            #region 删除方法
            Code.Admin CA = new Code.Admin();
            if (CA.Exists_Purview(Request.Cookies["AdminUser"]["name"], "15"))
            {
                NoPurview();
                return;
            }
            string sql = "delete from Hunter_gs_Basemeans where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(sql);

            JsWindows("删除成功！", Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : Request.Path);
            #endregion
        }

        //转义SQL字符串中的单引号
        private static string SqlEscape(string value)
        {
            // Example: O'Brien becomes O''Brien. Null stays null, and concatenated null is empty,
            // so a LIKE filter becomes '%%'.
            return value == null ? null : value.Replace("'", "''");
        }
        //只允许以逗号分隔的数字
        private static string SqlIdList(string value)
        {
            // Example: " 1, 2,-3 " passes unchanged; "1a" or null returns the text NULL.
            if (value == null || !Regex.IsMatch(value, @"^\s*-?\d+\s*(,\s*-?\d+\s*)*$")) return "NULL";
            return value;
        }
    }
}
