/*
 * Lists companies whose name matches a search term, thirty per page, joining Company_Basemeans to
 * Company_Login. The public helpers build per-row HTML for the licence, logo, expiry dates and QQ
 * contact. Page_Load restricts rows to the admin's region ids unless AdminLoginBll.Region returns
 * "-1". It takes the search term from the search request value or the key2 cookie and sets the
 * cookie again for ten minutes. The helpers read the current row through this.Eval, which works
 * only while data binding is in progress.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClassLibrary1;//额外的类
using BrivaNor.Code;
using System.Text.RegularExpressions;
using BrivaNor.DAL;

namespace BrivaNor.Admin
{
    public class Admin_searchCompany2 : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Repeater RP1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl paging;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            string sqlcase = null;
            //权限控制
            string Purview_value = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            // Keeps only digits and commas, e.g. "3,5;x" becomes "3,5"; a null region becomes an
            // empty list.
            if (Purview_value != "-1") { sqlcase = " and qyfromID in (" + Regex.Replace(Purview_value ?? "", "[^0-9,]", "") + ")"; }//必须把字段定义为int类型
            //=============================================================================
            string key = null;
            int pages = 30;
            //数据库分页
            int pageCount, rowCount;
            int ToPage = Convert.ToInt32(Request.QueryString["Page"]);

            string search = q("search");

            ///搜索值得获得方法
            if (Request.Cookies["key2"] != null) { key = Request.Cookies["key2"]["keyText"]; }//判断是否存在搜索的KEY。如果不存在或者新搜索的为空。目标为cookies保存0()
            if (Request.Cookies["key2"] == null || Request["search"] != null)
            {
                // The cookie is always created fresh, so its keyText starts as null.
                HttpCookie info = new System.Web.HttpCookie("key2");
                // Because keyText is null, any non-null search value is taken as the key; with no
                // cookie and no search value, the key stays null.
                if (info["keyText"] != Request["search"])
                {
                    info["keyText"] = Request["search"];
                    key = Request["search"];
                }
                else { key = info["keyText"]; }
                info.Expires = System.DateTime.Now.AddMinutes(10);
                Response.Cookies.Add(info);
            }
            //====以上是获取siteMap.aspx页获取搜索的值的方法。
            ///调用分页方法
            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "Company_Basemeans as t1 LEFT JOIN Company_Login as t2 on(t1.pname = t2.qyname)", "t1.qyname like '%" + (key ?? "").Replace("'", "''") + "%'" + sqlcase, "t1.id", "t1.id desc", ToPage, pages, out rowCount, out pageCount);//调用分页查询方法
            RP1.DataBind();

            //调用ClassLibrary1的分页方法
            paging.InnerHtml = ClassLibrary1.Paginator.Pagination(ToPage, pageCount, rowCount, "search", key);
            // Stores this listing's URL in Session["url"].
            Session["url"] = Request.Url.ToString();

        }




        #region 这里是技巧 需要什么功能尽管去找必有对应的方法属性
        /// <summary>
        /// 营业执照的查看是否存在
        /// </summary>
        /// <returns></returns>
        public string yyzz()
        {
            string yyzz = this.Eval("yyzz").ToString();
            // An empty yyzz value shows the no-image icon; otherwise
            // FileManage.ShowBusinessLicense supplies the link target.
            if (string.IsNullOrEmpty(yyzz)) { return "<img src=\"../images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传营业执照\" />"; }
            else return "<a href=\"" + BrivaNor.BLL.Company.FileManage.ShowBusinessLicense(this.Eval("yyzz").ToString()) + "\" target=_blank><img border=0 src=\"../images/img.gif\" width=\"13\" height=\"13\" title=\"已上传营业执照\" /></a>";//获取营业执照
        }
        /// <summary>
        /// LOGO图片的方法
        /// </summary>
        /// <returns></returns>
        public string qyimgLogo()
        {
            string qyimg = this.Eval("qyimg").ToString();//取值对应的内容
            // "nologo.gif" is handled like an empty value, as no logo uploaded.
            if (string.IsNullOrEmpty(qyimg) || qyimg == "nologo.gif") { return "<img src=\"../images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传企业图招Logo\" />"; }
            else return "<a href=\"" + BrivaNor.BLL.Company.FileManage.ShowLogo(this.Eval("qyimg").ToString()) + "\" target=_blank><img border=0 src=\"../images/img.gif\" width=\"13\" height=\"13\" title=\"已上传企业图招Logo\" /></a>";//获取企业Logo
        }


        /// <summary>
        /// 外包到期 时间转换为字符串显示
        /// </summary>
        /// <returns></returns>
        public string bao_guoqi()
        {
            try
            {
                // An empty or unparsable serverTime throws here, and the catch returns the error
                // span.
                DateTime serverTime = DateTime.Parse(this.Eval("serverTime").ToString());
                // Past dates are shown in red and future ones in green, compared to the server's
                // local time.
                if (serverTime < DateTime.Now)//当前时间大于到期时间是红色
                {
                    return "<span style='color:red; font-size:14px;'>" + serverTime.ToShortDateString() + "</span>";
                }
                else
                {
                    return "<span style='color:#5EBB00; font-size:14px;'>" + serverTime.ToShortDateString() + "</span>"; ;//绿色
                }
            }
            catch { return "<span style='color:red; font-size:14px;'>ServerTime异常</span>"; }
        }

        /// <summary>
        /// 推荐套餐到期 时间转换为字符串显示
        /// </summary>
        /// <returns></returns>
        public string tjtz_guoqi()
        {
            try
            {
                string overtime_str = this.Eval("overtime").ToString();
                // An empty overtime, including a database null, returns the no-data span without
                // parsing.
                if (!string.IsNullOrEmpty(overtime_str))
                {
                    DateTime overtime = DateTime.Parse(overtime_str);
                    if (overtime < DateTime.Now)//当前时间大于到期时间是红色
                    {
                        return "<span style='color:red; font-size:14px;'>" + overtime.ToShortDateString() + "</span>";
                    }
                    else
                    {
                        return "<span style='color:#5EBB00; font-size:14px;'>" + overtime.ToShortDateString() + "</span>"; ;//绿色
                    }
                }
                else return "<span style='color:red;'>无基本资料</span>";
            }
            catch { return "<span style='color:red;'>overtime异常</span>"; }
        }

        /// <summary>
        /// 当前行的QQ和是否存在QQ
        /// </summary>
        /// <returns></returns>
        public string RP1_qyqq()
        {
            string currQQ = this.Eval("qyqq").ToString();//当前行QQ
            // Values shorter than 5 characters are treated as no QQ.
            if (string.IsNullOrEmpty(currQQ) || currQQ.Length < 5)//QQ验证 5位以下
            { return "<span style='color:#3596E3;'>未填写QQ。</span>"; }
            else
            {
                // The link and status image are built from the row's number and the PageTitle
                // application value.
                return "<a target='blank' href='tencent://message/?uin=" + currQQ + "&Site=" + Application["PageTitle"] + "&Menu=yes'><img border='0' src='http://wpa.qq.com/pa?p=1:" + currQQ + ":9'></a>";
            }
        }
        #endregion
    }
}
