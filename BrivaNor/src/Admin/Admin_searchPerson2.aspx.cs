/*
 * Lists personal-member records from Person_Basemeans for an admin, 30 per page in the RP1
 * repeater. Each record is matched against a search keyword on real name or login name. Page_Load
 * checks the admin login and then reads the admin's region value. Any value other than "-1" adds a
 * join to Person_Login and a HostClass IN filter built by IdList. The keyword comes from the
 * "search" request value or else from a ten-minute "key" cookie. RP1_qq and PersonLogo are called
 * for each bound row and turn that row's columns into HTML.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ClassLibrary1;

namespace BrivaNor.Admin
{
    public class Admin_searchPerson2 : Class1
    {
        protected HtmlForm form1;
        protected Repeater RP1;
        protected HtmlGenericControl paging;

        /// <summary>
        /// c_sql and c_sql2 stay null for region "-1", and a null adds nothing when concatenated,
        /// so the query then covers every person row.
        /// </summary>
        private string c_sql,c_sql2, Pruview;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            Pruview= BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            if (Pruview != "-1")
            {
                c_sql = " left join Person_Login t2 on(t1.pname=t2.username)";
                // IdList keeps only the parts that parse as integers, so a region value of "3,
                // 7,x" gives "HostClass in (3,7)".
                c_sql2 = " and HostClass in (" + IdList(Pruview) + ")";
            }
            string strKey=null;
            int pageSize = 30;
            int all, page;
            
            // Convert.ToInt32 returns 0 when the Page parameter is missing.
            int pageNow = Convert.ToInt32(Request.QueryString["Page"]);
            //记录查询关键字
            if (Request.Cookies["key"] != null)
                strKey = Request.Cookies["key"]["keyText"];
            // The cookie is rewritten whenever none exists or a search value is sent, and each
            // rewrite renews its ten-minute expiry. Merely reading an existing cookie does not
            // extend it.
            if (Request.Cookies["key"] == null || Request["search"] != null)
            {
                HttpCookie cookie = new HttpCookie("key");
                // The cookie was just created, so keyText is null here. The if branch runs
                // whenever search is non-null. With neither a cookie nor a search value, strKey
                // stays null and the LIKE patterns become '%%'.
                if (cookie["keyText"] != Request["search"])
                {
                    cookie["keyText"] = Request["search"];
                    strKey = Request["search"];
                }
                else
                    strKey = cookie["keyText"];
                cookie.Expires = DateTime.Now.AddMinutes(10);
                Response.Cookies.Add(cookie);
            }
            #region 读取个人无简历个人库
                RP1.DataSource = Paginator.MyExecutePage("*", "Person_Basemeans t1" + c_sql + "", "(t1.realname like '%" + SqlText(strKey) + "%' or t1.pname like '%" + SqlText(strKey) + "%')"+c_sql2, "t1.id", "t1.id desc", pageNow, pageSize, out page, out all);
                RP1.DataBind();
                paging.InnerHtml = Paginator.Pagination(pageNow, all, page);
                #endregion
                #region Session保存访问地址
                // Stores this page's full URL, including its query string, on every load.
                Session["url"] = Request.Url.ToString();
                #endregion
        }
        public string RP1_qq()
        {
            // Values shorter than 5 characters count as not filled in and get the plain notice
            // instead of a link.
            string qq = Eval("oicq").ToString();
            if (string.IsNullOrEmpty(qq) || qq.Length < 5)
            {
                return "<span style='color:#3596E3;'>未填写QQ。</span>";
            }
            else
            {
                // The value is URL-encoded and then attribute-encoded, so it can sit inside both
                // the href and the img src attributes.
                qq = HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(qq));
                return "<a target='blank' href='tencent://message/?uin=" + qq + "&Site="+Application["PageTitle"]+"&Menu=yes'><img border='0' src='http://wpa.qq.com/pa?p=1:" + qq + ":9'></a>";
            }
        }
        public string PersonLogo()
        {
            string c_pic = Eval("picture").ToString();
            // "nohead.jpg" is treated the same as an empty picture and shows the no-photo icon.
            if (string.IsNullOrEmpty(c_pic) || c_pic == "nohead.jpg")
            {
                return "<img src=\"images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传个人照片\" />";
            }
            else
            {
                return "<a href=\"../Person/UpImage/" + c_pic + "\" target=_blank><img border=0 src=\"images/img.gif\" width=\"13\" height=\"13\" title=\"已上传个人照片\" /></a>";
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal; for example,
        /// O'Neil becomes O''Neil. Null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string IdList(string value)
        {
            List<string> ids = new List<string>();
            if (value != null)
            {
                foreach (string part in value.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id))
                        ids.Add(id.ToString());
                }
            }
            // When nothing parses, it returns "NULL", giving "HostClass in (NULL)", which matches
            // no rows.
            return ids.Count == 0 ? "NULL" : string.Join(",", ids);
        }
    }
}
