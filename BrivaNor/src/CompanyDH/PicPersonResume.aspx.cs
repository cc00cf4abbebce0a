/*
 * Builds a paged gallery of persons who have a picture and the status literal '推荐'. It also fills
 * a side list of ten articles and ten randomly ordered WillJob rows, and turns a search form post
 * into a redirect to the search page. Page_Load first reads the request host. For any host other
 * than "www" it loads a class list into fzclass and title fields from Host, and each of the three
 * queries then narrows its rows with an IN clause over that list. When no class list comes back,
 * host is reset to "www" so the unfiltered queries run instead. The public string fields are read
 * by the page markup.
 */
namespace BrivaNor.CompanyDH {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using ClassLibrary1;
    using BrivaNor.Code;

    public class PicPerson: Class1 {
        public string s_style;
        public string fzclass;
        public string fzName;
        /// <summary>
        /// fzName, fz_key and fz_de stay null for "www" or when host_TitleName returns no row;
        /// fzclass is spliced directly into IN (...) clauses, so it has to be a comma-separated
        /// list that is valid inside SQL.
        /// </summary>
        public string fz_key;
        public string fz_de;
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
        private BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();

        protected void Page_Load(object sender, EventArgs e) {
            HHLimit.Model_Time.StartTime = System.DateTime.Now;
            s_style = UI.default_style;
            string host = strClass.HostString();
            if (host != "www") {
                fzclass = Host.host_class(host);
                System.Data.SqlClient.SqlDataReader hostRead = Host.host_TitleName(host);
                // Only the first row is used; the reader is closed right after, whether or not a
                // row was found.
                if (hostRead.Read()) {
                    fzName = hostRead["Host_CnName"].ToString();
                    fz_key = hostRead["Host_key"].ToString();
                    fz_de = hostRead["Host_De"].ToString();
                }
                hostRead.Close();
            }
            // This also covers a non-www host whose class lookup returned null or empty, so such a
            // request gets the same results as "www".
            if (string.IsNullOrEmpty(fzclass)) host = "www";
            int PageSize = 12;
            // Convert.ToInt32 turns a missing Page parameter (null) into 0 and throws
            // FormatException for non-numeric text.
            int Pagenumber = Convert.ToInt32(Request.QueryString["Page"]);
            int RecordCount, PageCount;
            if (host == "www") {
                // Arguments are columns, table, filter, key column, order, page number and size.
                // RecordCount and PageCount come back through the out parameters for the pager
                // below.
                RP1.DataSource = Paginator.MyExecutePage("id, realname,year,sex, studylevel,picture,study", "Person_Basemeans", "status='推荐' and picture<>''", "id", "addtime desc", Pagenumber, PageSize, out RecordCount, out PageCount);
            } else {
                // For a subsite the person rows are joined to WillJob on pname, and only persons
                // whose JobFrom is in the subsite's class list are kept.
                RP1.DataSource = Paginator.MyExecutePage("t1.id, t1.realname, t1.year, t1.sex, t1.studylevel, t1.picture, t1.study", "Person_Basemeans t1 left join WillJob t2 on (t1.pname=t2.pname)", "t1.status='推荐' and t1.picture<>'' and t2.JobFrom in (" + fzclass + ")", "t1.id", "t1.addtime desc", Pagenumber, PageSize, out RecordCount, out PageCount);
            }
            RP1.DataBind();
            // Must run after MyExecutePage, because PageCount and RecordCount are only assigned by
            // that call.
            paging.InnerHtml = Paginator.Pagination(Pagenumber, PageCount, RecordCount);

            //资讯
            if (host == "www") {
                // The ten newest rows with pid 4, newest id first.
                Rpnews.DataSource = MyDataSet("select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 order by id desc", "newstb", true).Tables[0].DefaultView;
            } else {
                Rpnews.DataSource = MyDataSet("select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 and ArticleFrom in (" + fzclass + ")order by id desc", "newstb", true).Tables[0].DefaultView;
            }
            Rpnews.DataBind();

            //热门简历
            if (host == "www") {
                // Ordering by newid() gives a different random ten rows on every request.
                RnRCJL.DataSource = MyDataSet("select top 10 * from willjob order by newid()", "RnRCJL").Tables[0].DefaultView;
            } else {
                RnRCJL.DataSource = MyDataSet("select top 10 * from willjob where JobFrom in (" + fzclass + ") order by newid()", "RnRCJL").Tables[0].DefaultView;
            }
            RnRCJL.DataBind();
        }

        /// <summary>
        /// Collects the search filters from the posted form and the DropDownList3 selection and
        /// redirects. Each value is URL-encoded, and the keyword is first passed through
        /// MyFormatstr.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e) {
            string funtype = Request.Form["funtype"];//行业类别
            string zwclass = DropDownList3.SelectedValue;//职位类别
            string jobarea = Request.Form["jobarea"];//工作地区
            // Request["keyword"] must exist in the request, since ToString is called on it
            // directly.
            string keyword = MyFormatstr(Request["keyword"].ToString());
            string gztype = Request.Form["gztype_select"];//工作性质
            string zwmoney = Request.Form["zw_select"];//职位月薪
            string xl = Request.Form["gz_select"];//学历要求
            // Query names map as s2 = funtype, s3 = zwclass, s4 = jobarea, s5 = keyword; the last
            // three keep descriptive names.
            Response.Redirect("/Default_search.aspx?s2=" + Server.UrlEncode(funtype) + "&s3=" + Server.UrlEncode(zwclass) + "&s4=" + Server.UrlEncode(jobarea) + "&s5=" + Server.UrlEncode(keyword) + "&gztype=" + Server.UrlEncode(gztype) + "&zwmoney=" + Server.UrlEncode(zwmoney) + "&xl=" + Server.UrlEncode(xl));
        }
    }
}
