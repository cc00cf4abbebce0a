/*
 * Lists Person_Basemeans records, 30 per page, filtered by a keyword that is matched against
 * realname and pname. The keyword comes from the search request value or, when that is absent,
 * from a "key" cookie that lasts ten minutes and stores the last search. When the region value
 * returned for the current admin is not "-1", only rows whose HostClass is in that comma-separated
 * list are shown. RP1_qq and PersonLogo build HTML for each row through Eval, so they work only
 * while RP1 is binding.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using ClassLibrary1;


namespace BrivaNor.Admin.Person
{
    public partial class ProfileSearch : Class1
    {
        private string c_sql,c_sql2;
        private string Pruview;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // Region is given the name value of the AdminUser cookie. A result of "-1" leaves the
            // query unrestricted, and any other value adds the Person_Login join and the HostClass
            // filter.
            Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            
            if (Pruview != "-1")
            { 
                c_sql = " left join Person_Login t2 on(t1.pname=t2.username)";
                c_sql2 = " and HostClass in (" + HostClassList(Pruview) + ")";
            }

            string keytext = null; //搜索条件变量
            int nums = 30; //当前页显示的简历数
            int pageCount, itemCount;
            // A missing Page value converts to 0, while a non-numeric value makes Convert.ToInt32
            // throw.
            int page = Convert.ToInt32(Request.QueryString["Page"]);

            if (Request.Cookies["key"] != null)
            {
                keytext = Request.Cookies["key"]["keyText"];

            }

            // A fresh cookie's keyText is always null. A present search value therefore replaces
            // the keyword and is saved. With neither a cookie nor a search value, keytext stays
            // null and the cookie is written without it.
            if (Request.Cookies["key"] == null || Request["search"] != null)
            {
                HttpCookie c1 = new HttpCookie("key");
                if (c1["keyText"] != Request["search"])
                {
                    c1["keyText"] = Request["search"];
                    keytext = Request["search"];

                }
                else
                {
                    keytext = c1["keyText"];
                }

                c1.Expires = DateTime.Now.AddMinutes(10);
                Response.Cookies.Add(c1);

            }

            // A null keyword becomes empty, so both LIKE patterns become '%%' and match every row
            // whose realname or pname is non-null.
            keytext = (keytext ?? "").Replace("'", "''");
            RP1.DataSource = Paginator.MyExecutePage("t1.*,isnull(edu.name,'') as EducationTypeName", "Person_Basemeans t1 left join EducationType edu on edu.id=t1.EducationTypeID "+c_sql, "(t1.realname like '%" + keytext + "%' or t1.pname like '%" + keytext + "%')" + c_sql2, "t1.id", "t1.id desc", page, nums, out itemCount, out pageCount);
            RP1.DataBind();

            paging.InnerHtml = Paginator.Pagination(page, pageCount, itemCount);//调用分页组件生成页码
            Session["url"] = Request.Url.ToString();//存入给简历预览页如果出现3次验证码错误返回列表

        }
        /// <summary>
        /// Keeps only the comma-separated parts that parse as integers, in reformatted form. For
        /// example, "3, x,05" gives "3,5". When no part parses it returns "NULL", and HostClass in
        /// (NULL) matches no rows.
        /// </summary>
        private static string HostClassList(string value)
        {
            List<string> ids = new List<string>();
            foreach (string part in (value ?? "").Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            return ids.Count > 0 ? string.Join(",", ids.ToArray()) : "NULL";
        }

        public string RP1_qq()
        {
            string qq;
            qq = Eval("oicq").ToString();
            // Values shorter than five characters are treated as not filled in.
            if (string.IsNullOrEmpty(qq) || qq.Length < 5)
            {
                return "<span style='color:#3596E3;'>未填写QQ。</span>";
            }
            else
            {
                // Any apostrophe left after URL encoding is replaced with %27, so the value cannot
                // end the single-quoted href and src attributes it is placed in.
                qq = HttpUtility.UrlEncode(qq).Replace("'", "%27");
                return "<a target='blank' href='tencent://message/?uin=" + qq + "&Site=" + Application["PageTitle"] + "&Menu=yes'><img border='0' src='http://wpa.qq.com/pa?p=1:" + qq + ":9'></a>";
            }
        }

        //个人照片,并判断
        public string PersonLogo()
        {
            // An empty picture, or the stored default "nohead.jpg", shows the no-photo icon.
            // Otherwise the icon links to the path that ShowFaceImage returns.
            string ss = Eval("picture").ToString();
            if (string.IsNullOrEmpty(ss) || ss == "nohead.jpg")
            { return "<img src=\"images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传个人照片\" />"; }

            return "<a href=\"" + BrivaNor.BLL.Person.FileManage.ShowFaceImage(ss) + "\" target=_blank><img border=0 src=\"images/img.gif\" width=\"13\" height=\"13\" title=\"已上传个人照片\" /></a>";
        }

    }
}
