/*
 * Shows recommended person records for the main site, or for a sub-site chosen from the request
 * host, with paging. It also shows the ten newest articles with pid 4 and ten random WillJob rows.
 * Page_Load first resolves the host: for a host other than "www" it loads the sub-site class list
 * into fzclass, plus its name, keywords and description for the markup. If no class list comes
 * back, it falls back to "www". Each of the three repeaters then runs either the main-site query
 * or a variant filtered by fzclass. ImageButton1_Click turns the search form into query-string
 * parameters for Default_search.aspx.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ClassLibrary1;
using BrivaNor.Code;


namespace BrivaNor
{
    public class VipPerson : Class1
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
        private BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        /// <summary>
        /// 风格目录
        /// </summary> 
        public string s_style = null;
        /// <summary>
        /// Sub-site data; these stay null on the main site.
        /// </summary>
        public string fzclass = null, fzName = null, fz_key = null, fz_de = null; //分站数据
        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = System.DateTime.Now;
            s_style = UI.default_style;


            string host = ClassLibrary1.strClass.HostString();
            SqlDataReader sqldr;
            if (host != "www") {
                fzclass = BrivaNor.Code.Host.host_class(host);
                sqldr = BrivaNor.Code.Host.host_TitleName(host);//分站信息
                if (sqldr.Read()) {
                    fzName = sqldr["Host_CnName"].ToString();//分站名称
                    fz_key = sqldr["Host_key"].ToString();//分站关键词
                    fz_de = sqldr["Host_De"].ToString();//分站描述
                }
                // Only the first row of host_TitleName is read, and the reader is closed after
                // that single read.
                sqldr.Close();
            }
            // An empty class list would make every "in ()" clause below invalid SQL, so such hosts
            // are served as the main site.
            if (string.IsNullOrEmpty(fzclass)) host = "www";


            int pagesize = Convert.ToInt32(12);//每页显示记录数;
            // A missing Page parameter converts to 0 and is passed to the Paginator as it is.
            int currentpage = Convert.ToInt32(Request.QueryString["Page"]);
            int totalcount;
            int totalPage = 0;
            if (host == "www") {
                RP1.DataSource = Paginator.MyExecutePage("*",
                                                        @"Person_Basemeans",
                                                        @"status='推荐'",
                                                        "id",
                                                        "addtime desc",
                                                        currentpage, pagesize, out totalcount, out totalPage);
            }
            else
            {
                // The left join on pname lets the filter use WillJob.JobFrom. Because the where
                // clause tests t2, persons with no WillJob row drop out.
                RP1.DataSource = Paginator.MyExecutePage("t1.id, t1.realname, t1.Sex, t1.studylevel, t1.study, t1.worktime, t1.xianjudi, t1.addtime",
                                                        @"Person_Basemeans t1 left join WillJob t2 on (t1.pname = t2.pname)",
                                                        @"t1.status='推荐' and t2.JobFrom in ("+fzclass+")",
                                                        "t1.id",
                                                        "t1.addtime desc",
                                                        currentpage, pagesize, out totalcount, out totalPage);
            }
            RP1.DataBind();
            this.paging.InnerHtml = Paginator.Pagination(currentpage, totalPage, totalcount);

            //招聘信息
            if (host == "www") {
                Rpnews.DataSource = MyDataSet("select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 order by id desc", "newstb", true).Tables[0].DefaultView;
            }
            else
            {
                // The same ten-article query, narrowed by ArticleFrom to the sub-site's classes.
                Rpnews.DataSource = MyDataSet("select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 and ArticleFrom in ("+fzclass+")order by id desc", "newstb", true).Tables[0].DefaultView;
            }
            Rpnews.DataBind();

            if (host == "www") {
                // Ordering by newid() returns a different random ten rows on each request.
                RnRCJL.DataSource = MyDataSet("select top 10 * from willjob order by newid()", "RnRCJL").Tables[0].DefaultView;
            }
            else
            {
                RnRCJL.DataSource = MyDataSet("select top 10 * from willjob where JobFrom in ("+fzclass+") order by newid()","RnRCJL").Tables[0].DefaultView;
            }
            RnRCJL.DataBind();
        }
       
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            //工作性质
            string s2 = Request.Form["funtype"];
            //省份城市
            string s3 = this.DropDownList3.SelectedValue;
            //职位关键字
            //职业
            string s4 = Request.Form["jobarea"];
            // Request["keyword"] looks in the query string, form, cookies and server variables.
            // The value goes through MyFormatstr before it is encoded.
            string s5 = MyFormatstr(Request["keyword"].ToString());
            //工作类别
            string gztype = Request.Form["gztype_select"];
            //职位月薪
            string zwmoney = Request.Form["zw_select"];
            //工作年限
            string gz = Request.Form["gz_select"];

            // Each value is URL-encoded so that spaces, commas and non-ASCII text survive in the
            // query string. The work-years value travels as the xl parameter.
            Response.Redirect("/Default_search.aspx?s2=" + Server.UrlEncode(s2) + "&s3=" + Server.UrlEncode(s3) + "&s4=" + Server.UrlEncode(s4) + "&s5=" + Server.UrlEncode(s5) + "&gztype=" + Server.UrlEncode(gztype) + "&zwmoney=" + Server.UrlEncode(zwmoney) + "&xl=" + Server.UrlEncode(gz));
        }
    }
}
