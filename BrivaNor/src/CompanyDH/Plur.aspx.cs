/*
 * Builds a public page listing part-time ("兼职") WillJob entries, 12 per page with the newest
 * addtime first. It also shows ten recent pid-4 articles and ten randomly ordered WillJob rows. A
 * subdomain other than "www" is resolved through Host to a class list and display fields, and
 * every query is then limited to that list. If no class list is found, the page falls back to the
 * "www" queries. ImageButton1_Click gathers the search form fields and redirects to
 * /Default_search.aspx with each value URL-encoded.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ClassLibrary1;
using BrivaNor;
using BrivaNor.Code;



namespace BrivaNor.CompanyDH
{
    public class Plur : Class1
    {
        protected HtmlForm form1;
        protected BrivaNor.ascx.CompanyTop PageTop;
        protected DropDownList DropDownList3;
        protected HtmlInputHidden workadd;
        protected ImageButton ImageButton1;
        protected Repeater RP1;
        protected HtmlGenericControl paging;
        protected Repeater Rpnews;
        protected Repeater RnRCJL;
        protected ascx_PageFooter PageFooter;

        /// <summary>
        /// UI supplies default_style, which Page_Load copies into s_style for the markup.
        /// </summary>
        BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();

        public string s_style;

        #region 子站信息模块
        //反查子站信息
        public string fzclass;
        /// <summary>
        /// fzName, fz_key and fz_de are set only when the host lookup returns a row; otherwise they
        /// stay null.
        /// </summary>
        public string fzName;
        public string fz_key;
        public string fz_de;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // Records the load start time on HHLimit.Model_Time at the very beginning of the page.
            HHLimit.Model_Time.StartTime = DateTime.Now;
            s_style = UI.default_style;

            #region 子站信息模块

            //子站信息(host取得域名)
            string host = ClassLibrary1.strClass.HostString();
            if (host != "www")
            {
                //反查hostclass
                fzclass = Host.host_class(host);
                //反查模块需要的一些资料
                SqlDataReader hostreader = Host.host_TitleName(host);
                if (hostreader.Read())
                {
                    fzName = hostreader["Host_CnName"].ToString();
                    fz_key = hostreader["Host_key"].ToString();
                    fz_de = hostreader["Host_De"].ToString();
                }
                // The reader is closed once the three fields are copied.
                hostreader.Close();
            }
            // A subdomain whose class list is null or empty is handled as "www", so it shows
            // site-wide data instead of an empty "in ()" filter.
            if (string.IsNullOrEmpty(fzclass)) host = "www";
            #endregion
            int pageSize = 12;
            int pageNow = Convert.ToInt32(Request.QueryString["Page"]);
            int pageCount, recordCount;
            if (host == "www")
            {
                // The first out value is passed as Pagination's third argument and the second as
                // its second, the same order the other pages use.
                RP1.DataSource = Paginator.MyExecutePage("*", "WillJob", "JobType='兼职'", "id", "addtime desc", pageNow, pageSize, out recordCount, out pageCount);
            }
            else
            {
                // fzclass is inserted as the IN list as it comes from Host.host_class.
                RP1.DataSource = Paginator.MyExecutePage("*", "WillJob", "JobType='兼职' and JobFrom in (" + fzclass + ")", "id", "addtime desc", pageNow, pageSize, out recordCount, out pageCount);
            }
            RP1.DataBind();
            paging.InnerHtml = Paginator.Pagination(pageNow, pageCount, recordCount);
            #region 联盟信息部分（第二次请求）
            //公司动态
            if (host == "www")
            {
                Rpnews.DataSource = MyDataSet("select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 order by id desc", "newstb", true).Tables[0].DefaultView;
            }
            else
            {
                Rpnews.DataSource = MyDataSet("select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 and ArticleFrom in (" + fzclass + ")order by id desc", "newstb", true).Tables[0].DefaultView;
            }
            Rpnews.DataBind();
            //随机显示的简历
            if (host == "www")
            {
                // Ordering by newid() returns a different random set of ten rows on each request.
                RnRCJL.DataSource = MyDataSet("select top 10 * from willjob order by newid()", "RnRCJL").Tables[0].DefaultView;
            }
            else
            {
                RnRCJL.DataSource = MyDataSet("select top 10 * from willjob where JobFrom in (" + fzclass + ") order by newid()", "RnRCJL").Tables[0].DefaultView;
            }
            RnRCJL.DataBind();
            #endregion
        }
        //搜索
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            string s2 = Request.Form["funtype"];
            string s3 = DropDownList3.SelectedValue;
            string s4 = Request.Form["jobarea"];
            // The Request indexer checks the query string before the form, so a query-string
            // keyword takes precedence over the posted one.
            string s5 = MyFormatstr(Request["keyword"].ToString());
            string gztype = Request.Form["gztype_select"];
            string zwmoney = Request.Form["zw_select"];
            string gz = Request.Form["gz_select"];
            // The salary-range select (gz) is sent under the parameter name "xl".
            Response.Redirect("/Default_search.aspx?s2=" + Server.UrlEncode(s2) + "&s3=" + Server.UrlEncode(s3) + "&s4=" + Server.UrlEncode(s4) + "&s5=" + Server.UrlEncode(s5) + "&gztype=" + Server.UrlEncode(gztype) + "&zwmoney=" + Server.UrlEncode(zwmoney) + "&xl=" + Server.UrlEncode(gz) + "");
        }
    }
}
