/*
 * Runs an admin search over person records. It takes the keyword from the request or from a "key"
 * cookie kept for 10 minutes, limits rows by the admin's region, binds a paged RP1 list, and saves
 * the current URL in Session["url"]. RP1_qq and PersonLogo build per-row HTML while binding.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using ClassLibrary1;
using BrivaNor.BLL.Person;

namespace BrivaNor.Admin.Person
{
    public partial class ProfileSearch : Class1
    {
        /// <summary>
        /// Both stay null for an unrestricted admin ("-1"); null concatenates as empty text.
        /// </summary>
        string c_sql;
        string c_sql2;
        string Pruview;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();

            Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            if (Pruview!="-1")
            {
                c_sql = " left join Person_Login t2 on(t1.pname=t2.username)";
                // Region ids filter on HostClass through the Person_Login join.
                c_sql2 = " and HostClass in (" + SqlIdList(Pruview) + ")";
            }
            int pagesize = 30;
            int totalCount, pagecount;
            int page = Convert.ToInt32(Request.QueryString["Page"]);
            string SearchText = null;
            
            if (Request.Cookies["key"] != null)
            {
                SearchText = Request.Cookies["key"]["keyText"];
            }

            // A new cookie has no keyText, so a non-null "search" is always stored. With neither
            // cookie nor search, the keyword stays null and the LIKE becomes '%%'.
            if (Request.Cookies["key"] == null || Request["search"] != null)
            {
                HttpCookie key = new HttpCookie("key");
                if (key["keyText"] != Request["search"])
                {
                    key["keyText"] = Request["search"];
                    SearchText = Request["search"];
                }
                else
                {
                    SearchText = key["keyText"];
                }
                // The keyword is kept for 10 minutes, so paging links without "search" reuse it.
                key.Expires = DateTime.Now.AddMinutes(10);
                Response.Cookies.Add(key);
            }
            // The keyword matches either realname or pname.
            RP1.DataSource = Paginator.MyExecutePage("t1.*,isnull(edu.name,'') as EducationTypeName", "Person_Basemeans t1 left join EducationType edu on edu.id=t1.EducationTypeID " + c_sql, "(t1.realname like '%" + SqlEscape(SearchText) + "%' or t1.pname like '%" + SqlEscape(SearchText) + "%')" + c_sql2, "t1.id", "t1.id desc", page, pagesize, out totalCount, out pagecount);
            RP1.DataBind();
            paging.InnerHtml = Paginator.Pagination(page, pagecount, totalCount);
            Session["url"] = Request.Url.ToString();
        }

        //判断是否有QQ
        public string RP1_qq()
        {
            string qq = this.Eval("oicq").ToString();
            // Values shorter than 5 characters count as not filled.
            if (string.IsNullOrEmpty(qq) || qq.Length < 5) return "<span style='color:#3596E3;'>未填写QQ。</span>";
            // URL-encoded, then attribute-encoded, because the same value goes into both the link
            // and the image URL.
            qq = HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(qq));
            return "<a target='blank' href='tencent://message/?uin=" + qq + "&Site=" + Application["PageTitle"] + "&Menu=yes'><img border='0' src='http://wpa.qq.com/pa?p=1:" + qq + ":9'></a>";
        }

        public string PersonLogo()
        {
            string Picture = this.Eval("picture").ToString();
            // "nohead.jpg" is treated the same as no photo.
            if (string.IsNullOrEmpty(Picture) || Picture == "nohead.jpg") return "<img src=\"images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传个人照片\" />";
            else return "<a href=\"" + FileManage.ShowFaceImage(Picture) + "\" target=_blank><img border=0 src=\"images/img.gif\" width=\"13\" height=\"13\" title=\"已上传个人照片\" /></a>";
        }

        //转义SQL字符串中的单引号
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        //只允许以逗号分隔的数字
        private static string SqlIdList(string value)
        {
            if (value == null || !Regex.IsMatch(value, @"^\s*-?\d+\s*(,\s*-?\d+\s*)*$")) return "NULL";
            return value;
        }
    }
}
