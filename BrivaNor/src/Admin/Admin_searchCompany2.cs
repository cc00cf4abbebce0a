/*
 * Lists companies for review with a keyword filter and paging, limited to the regions the
 * logged-in admin may see. Page_Load runs on every request, turns the admin's region list into an
 * extra SQL condition, keeps the keyword in the "key2" cookie for ten minutes, and binds 30 rows
 * per page of Company_Basemeans left-joined to Company_Login. The public helper methods are called
 * during RP1's data binding. Each reads the current row with Eval and returns an HTML snippet for
 * one column.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ClassLibrary1;
using BrivaNor.BLL.Company;

namespace BrivaNor.Admin
{
    ///<summary>
    /// -身份证认证审核企业
    ///<summary>
    public class Admin_searchCompany2 : Class1
    {
        protected HtmlForm form1;
        protected Repeater RP1;
        protected HtmlGenericControl paging;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            AdminLogin();
            string _sqlAddQyFromID = null;
            // Region returns "-1" for an admin with no restriction; otherwise it returns a
            // comma-separated list of region ids.
            string prv = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            if (prv != "-1")
            {
                // Each entry is trimmed and parsed as an int before being rejoined, so " 3, 12"
                // becomes " and qyfromID in (3,12)". A non-numeric entry throws a FormatException.
                _sqlAddQyFromID = " and qyfromID in (" + string.Join(",", Array.ConvertAll<string, string>(prv.Split(','), delegate(string s) { return int.Parse(s.Trim()).ToString(); })) + ")";
            }

            string keyText = null;
            int PageSize = 30;
            int pagecount;
            int allcount;
            int ToPage = Convert.ToInt32(Request.QueryString["Page"]);
            string search = q("search");
            // Starts from the saved keyword; the block below replaces it when a search value
            // arrives or no cookie exists.
            if (Request.Cookies["key2"] != null)
            {
                keyText = Request.Cookies["key2"]["keyText"];
            }
            if ((Request.Cookies["key2"] == null || Request["search"] != null))
            {
                // The new cookie's keyText is null. A non-null search value is stored and used,
                // while a missing one leaves keyText null, which the query then treats as "".
                HttpCookie key = new HttpCookie("key2");
                if (key["keyText"] != Request["search"])
                {
                    key["keyText"] = Request["search"];
                    keyText = Request["search"];
                }
                else
                {
                    keyText = key["keyText"];
                }
                // The cookie is reissued with a ten-minute lifetime each time this block runs.
                key.Expires = System.DateTime.Now.AddMinutes(10);
                Response.Cookies.Add(key);
            }
            // The keyword matches anywhere in t1.qyname with quotes doubled, and the region
            // condition is appended after it.
            RP1.DataSource = Paginator.MyExecutePage("*", "Company_Basemeans as t1 LEFT JOIN Company_Login as t2 on(t1.pname = t2.qyname)", "t1.qyname like '%" + (keyText ?? "").Replace("'", "''") + "%'" + _sqlAddQyFromID, "t1.id", "t1.id desc", ToPage, PageSize, out pagecount, out allcount);
            RP1.DataBind();
            // Passing "search" and keyText lets the page links carry the keyword to later pages.
            paging.InnerHtml = Paginator.Pagination(ToPage, allcount, pagecount, "search", keyText);
            Session["url"] = Request.Url.ToString();
        }
        ///<summary>
        ///检查并返回企业有无上传营业执照
        ///<summary>
        public string yyzz()
        {
            // Eval only works while RP1 is binding a row, so this and the helpers below must be
            // called from the repeater template.
            if (string.IsNullOrEmpty(Eval("yyzz").ToString()))
            {
                return "<img src=\"../images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传营业执照\" />";
            }
            return "<a href=\"" + FileManage.ShowBusinessLicense(Eval("yyzz").ToString()) + "\" target=_blank><img border=0 src=\"../images/img.gif\" width=\"13\" height=\"13\" title=\"已上传营业执照\" /></a>";
        }
        ///<summary>
        ///检查并返回企业有无上传LOGO
        ///<summary>
        public string qyimgLogo()
        {
            string a = Eval("qyimg").ToString();
            // A missing image and the value "nologo.gif" both count as no logo.
            if (string.IsNullOrEmpty(a) || a == "nologo.gif")
            {
                return "<img src=\"../images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传企业图招Logo\" />";
            }
            return "<a href=\"" + FileManage.ShowLogo(Eval("qyimg").ToString()) + "\" target=_blank><img border=0 src=\"../images/img.gif\" width=\"13\" height=\"13\" title=\"已上传企业图招Logo\" /></a>";
        }
        /// <summary>
        /// Shows serverTime as a short date: red when already past, green otherwise. An empty or
        /// unparsable value falls into the catch and shows an error label.
        /// </summary>
        public string bao_guoqi()
        {
            try
            {
                DateTime da = DateTime.Parse(Eval("serverTime").ToString());
                if ((da) < DateTime.Now)
                {
                    return "<span style='color:red; font-size:14px;'>" + da.ToShortDateString() + "</span>";
                }
                else
                {
                    return "<span style='color:#5EBB00; font-size:14px;'>" + da.ToShortDateString() + "</span>";
                }
            }
            catch
            {
                return "<span style='color:red; font-size:14px;'>ServerTime异常</span>";
            }
        }
        public string tjtz_guoqi()
        {
            try
            {
                // An empty overtime shows the "无基本资料" label before any parsing; only text that
                // fails to parse reaches the catch.
                string overTime = Eval("overtime").ToString();
                if (!string.IsNullOrEmpty(overTime))
                {
                    DateTime da = DateTime.Parse(overTime);
                    if ((da) < DateTime.Now)
                    {
                        return "<span style='color:red; font-size:14px;'>" + da.ToShortDateString() + "</span>";
                    }
                    return "<span style='color:#5EBB00; font-size:14px;'>" + da.ToShortDateString() + "</span>";
                }
                return "<span style='color:red;'>无基本资料</span>";
            }
            catch
            {
                return "<span style='color:red;'>overtime异常</span>";
            }
        }
        public string RP1_qyqq()
        {
            string qq = Eval("qyqq").ToString();
            // A QQ value shorter than five characters is treated as not filled in.
            if (string.IsNullOrEmpty(qq) || qq.Length < 5)
            {
                return "<span style='color:#3596E3;'>未填写QQ。</span>";
            }
            else
            {
                // The chat link and status image are built from the raw QQ number, and the link
                // also carries Application["PageTitle"] as the site name.
                return "<a target='blank' href='tencent://message/?uin=" + qq + "&Site=" + Application["PageTitle"] + "&Menu=yes'><img border='0' src='http://wpa.qq.com/pa?p=1:" + qq + ":9'></a>";

            }
        }
    }
}
