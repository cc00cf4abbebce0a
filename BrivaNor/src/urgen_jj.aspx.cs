/*
 * Lists urgent job posts, 20 per page, beside a top-10 list of articles in category 4 and a top-10
 * list of the most viewed posts from approved companies. When the request host is not www and
 * resolves to a class list, each list is scoped to that sub-site. The host is resolved first, then
 * Application["isPastShow"] decides whether a status filter is added to the urgent list.
 * ImageButton1_Click forwards the search form to Default_search2.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using ClassLibrary1;
namespace BrivaNor
{
    public partial class urgen_jj : Class1
    {
        public string s_style;
        BrivaNor.BLL.Config.UIConfig UI1 = new BrivaNor.BLL.Config.UIConfig();
        /// <summary>
        /// Sub-site name, keywords and description from the host record. They stay null on www or
        /// when no record row exists.
        /// </summary>
        public string fzclass; public string fzName; public string fz_key; public string fz_de;
        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = DateTime.Now;
            s_style = UI1.default_style; string fz_host = strClass.HostString();
            if (fz_host != "www")
            {
                fzclass = BrivaNor.Code.Host.host_class(fz_host);
                using (SqlDataReader hhdr = BrivaNor.Code.Host.host_TitleName(fz_host))
                if (hhdr.Read())
                {
                    fzName = hhdr["Host_CnName"].ToString();
                    fz_key = hhdr["Host_key"].ToString();
                    fz_de = hhdr["Host_De"].ToString();
                }
            }
            // With no class list, the page falls back to www, so in (fzclass) is never built from
            // an empty value.
            if (string.IsNullOrEmpty(fzclass)) fz_host = "www";
            ////查询职位
            string queryStr = null;
            // ToString on a missing Application entry throws, so isPastShow has to exist.
            if (Application["isPastShow"].ToString() == "不显示")
            {
                // queryStr is a suffix that starts with and. When it is left null, it concatenates
                // as nothing, so the where text ends after the urgent test.
                queryStr = " and isPast='通过'";
            }
            int RecordCount; int PageCount;
            int PageSize = 20;
            // A missing Page value converts to 0, and a non-numeric value throws.
            int pageindex = Convert.ToInt32(Request.QueryString["Page"]);

            if (fz_host == "www")
            {
                // The right join keeps company rows that have no matching post unless the where
                // text filters them out. Paging keys on t1.id and sorts by uptime descending.
                Companyzp.DataSource = Paginator.MyExecutePage("*", "invite_info t1 right join Company_Basemeans t2 on (t1.qyname=t2.pname)", "urgent='紧急招聘'" + queryStr, "t1.id", "uptime desc", pageindex, PageSize, out RecordCount, out PageCount);
            }
            else
            {
                // The sub-site filter goes before the optional suffix. For example, fzclass 3,5
                // with 不显示 gives urgent='紧急招聘' and zpfromid in (3,5) and isPast='通过'.
                Companyzp.DataSource = Paginator.MyExecutePage("*", "invite_info t1 right join Company_Basemeans t2 on (t1.qyname=t2.pname)", "urgent='紧急招聘' and zpfromid in (" + fzclass + ")" + queryStr, "t1.id", "uptime desc", pageindex, PageSize, out RecordCount, out PageCount);
            }
            Companyzp.DataBind();
            // PageCount and RecordCount come from whichever MyExecutePage branch ran above.
            paging.InnerHtml = Paginator.Pagination(pageindex, PageCount, RecordCount);
            if (fz_host == "www")
            {
                // Category 4 is fixed here, and only the four columns the news list uses are
                // selected.
                Rpnews.DataSource = MyDataSet("select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 order by id desc", "newstb", true).Tables[0].DefaultView;

            } else{
                Rpnews.DataSource = MyDataSet("select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 and ArticleFrom in (" + fzclass + ") order by id desc", "newstb", true).Tables[0].DefaultView;
            }
            Rpnews.DataBind();
            //热门职位
            if (fz_host == "www")
            {
                // Although the join is a left join, the where test on t2.isPast drops any post
                // without an approved company row. The remaining posts are ranked by view count.
                hot_zw.DataSource = MyDataSet("select top 10 t1.id,t1.qyname,t1.zpzw,t1.qyname2,t1.zpmoney from [invite_info] t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t2.isPast='通过' order by t1.lookcount desc", "hot_zw", true).Tables[0].DefaultView;

            } else{
                hot_zw.DataSource = MyDataSet("select top 10 t1.id,t1.qyname,t1.zpzw,t1.qyname2,t1.zpmoney from [invite_info] t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t2.isPast='通过' and t2.qyfromid in (" + fzclass + ") order by t1.lookcount desc", "hot_zw", true).Tables[0].DefaultView;
            }
            hot_zw.DataBind();
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            string gjz1, gjz2;
            gjz1 = Request.Form["funtype"];
            gjz2 = DropDownList3.SelectedValue;
            string area = Request.Form["jobarea"];
            // When keyword is absent, ToString throws before the redirect.
            string keyword = MyFormatstr(Request["keyword"].ToString());
            string gztype_select = Request.Form["gztype_select"];
            string zw_select = Request.Form["zw_select"];
            string gz_select = Request.Form["gz_select"];

            // Each value is encoded with Server.UrlEncode. gz_select is sent as xl, and the target
            // is in the same folder.
            Response.Redirect("Default_search2.aspx?s2=" + Server.UrlEncode(gjz1) + "&s3=" + Server.UrlEncode(gjz2) + "&s4=" + Server.UrlEncode(area) + "&s5=" + Server.UrlEncode(keyword) + "&gztype=" + Server.UrlEncode(gztype_select) + "&zwmoney=" + Server.UrlEncode(zw_select) + "&xl=" + Server.UrlEncode(gz_select));
        }
    }
}
