/*
 * Builds a listing page for the main site or a sub-site chosen by the request host. It shows ten
 * companies marked famous, ten picture-advert companies and a paged list of invite_info rows with
 * gztype '兼职' joined to their companies. Page_Load resolves the host into fzclass, falls back to
 * "www" when no class list is found, and adds a fzclass filter to every query on sub-sites. An
 * application setting decides whether postings from companies with isPast '未通过' are shown. The
 * markup calls vip_img for each bound row, and ImageButton1_Click redirects the search form to
 * Default_search2.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ClassLibrary1;
using System.Data.SqlClient;

namespace BrivaNor.PersonDH
{
    public class Plurality : BrivaNor.Class1
    {
        protected HtmlForm form1;
        protected BrivaNor.ascx.PersonTop PageTop;
        protected DropDownList DropDownList3;
        protected HtmlInputHidden workadd;
        protected ImageButton ImageButton1;
        protected Repeater Companyzp;
        protected HtmlGenericControl paging;
        protected Repeater pic_Company;
        protected Repeater tj_Company;
        protected ascx_PageFooter PageFoot;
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
                sqldr.Close();
            }
            // An empty class list would make the "in ()" clauses invalid SQL, so the page falls
            // back to the main-site queries.
            if (string.IsNullOrEmpty(fzclass)) host = "www";


            if (host == "www") {
                // The top ten need famous '知企', isPast '通过', a non-empty up_time and an overtime
                // still in the future, sorted newest up_time first.
                tj_Company.DataSource = MyDataSet("select top 10 pname,qyname,color,qytype from Company_Basemeans where famous = '知企' and isPast='通过' and up_time <> '' and overtime > getdate() order by up_time desc", "tj_Company", true).Tables[0].DefaultView;
            }
            else
            {
                tj_Company.DataSource = MyDataSet("select top 10 pname,qyname,color,qytype from Company_Basemeans where famous = '知企' and isPast='通过' and qyfromid in ("+fzclass+") and up_time <> '' and overtime > getdate() order by up_time desc", "tj_Company", true).Tables[0].DefaultView;
            }
            tj_Company.DataBind();

            if (host == "www") {
                // The same rules applied to piczp '通过图招', but without the up_time check.
                pic_Company.DataSource = MyDataSet("select top 10 pname,qyname,qyimg,color from Company_Basemeans where piczp = '通过图招' and isPast='通过' and overtime > getdate() order by up_time desc", "pic_Company", true).Tables[0].DefaultView;
            }
            else
            {
                pic_Company.DataSource = MyDataSet("select top 10 pname,qyname,qyimg,color from Company_Basemeans where piczp = '通过图招' and isPast='通过' and qyfromid in ("+fzclass+") and overtime > getdate() order by up_time desc", "pic_Company", true).Tables[0].DefaultView;
            }
            pic_Company.DataBind();

            string isPast = null;
            // When Application["isPastShow"] is "不显示", only postings of companies with isPast '通过'
            // are shown. Any other value also lets '未通过' through.
            if (Application["isPastShow"].ToString() == "不显示")
            {
                isPast = "t2.isPast='通过' and t1.gztype='兼职'";
            }
            else
            {
                isPast = "(t2.isPast='未通过' or t2.isPast='通过') and t1.gztype='兼职'";
            }
            int pagesize = 12;//每页显示记录数;
            int currentpage = Convert.ToInt32(Request.QueryString["Page"]);
            int totalPage;
            int totalcount;
            if (host == "www") {
                // The right join keeps companies that have no posting, but the where clause tests
                // t1.gztype, so those rows drop out. Sorting puts the most recently updated
                // companies first, then newer postings within each.
                Companyzp.DataSource = ClassLibrary1.Paginator.MyExecutePage("*",
                                                                            @"invite_info t1 right join Company_Basemeans t2 on (t1.qyname=t2.pname)",
                                                                            isPast,
                                                                            "t1.id",  "up_time desc, t1.id desc",
                                                                            currentpage, pagesize,
                                                                            out totalcount, out totalPage);
            }
            else
            {
                string IsWhereSql = null;
                if (string.IsNullOrEmpty(isPast)) {
                    IsWhereSql = "t1.zpfromid in ("+fzclass+")";
                }
                else
                {
                    // Combines the sub-site filter with the approval rule. For example, fzclass
                    // "3,5" gives "t1.zpfromid in (3,5) and t2.isPast='通过' and t1.gztype='兼职'".
                    IsWhereSql = "t1.zpfromid in ("+fzclass+") and "+isPast;
                }
                Companyzp.DataSource = ClassLibrary1.Paginator.MyExecutePage("*",
                                                                            @"invite_info t1 right join Company_Basemeans t2 on (t1.qyname=t2.pname)",
                                                                            IsWhereSql,
                                                                            "t1.id",  "up_time desc, t1.id desc",
                                                                            currentpage, pagesize,
                                                                            out totalcount, out totalPage);
            }
            Companyzp.DataBind();
            this.paging.InnerHtml = ClassLibrary1.Paginator.Pagination(currentpage, totalPage, totalcount);
        }

        /// <summary>
        /// Called from the markup for each repeater item. Eval reads famous from the current data
        /// item and returns a VIP image tag for '知企', or an empty string otherwise.
        /// </summary>
        public string vip_img()
        {
            string s_Famous = this.Eval("famous").ToString();
            if (s_Famous == "知企") {
                return "<img src=\"/images/Vip.gif\" alt=\"vip企业\" />";
            }
            else {
                return "";
            }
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
            string s5 = MyFormatstr(Request["keyword"].ToString());
            //工作类别
            string gztype = Request.Form["gztype_select"];
            //职位月薪
            string zwmoney = Request.Form["zw_select"];
            //工作年限
            string gz = Request.Form["gz_select"];

            // Targets Default_search2.aspx in the parent folder and sends the work-years value as
            // gz. Every value is URL-encoded.
            Response.Redirect("../Default_search2.aspx?s2=" + HttpUtility.UrlEncode(s2) + "&s3=" + HttpUtility.UrlEncode(s3) + "&s4=" + HttpUtility.UrlEncode(s4) + "&s5=" + HttpUtility.UrlEncode(s5) + "&gztype=" + HttpUtility.UrlEncode(gztype) + "&zwmoney=" + HttpUtility.UrlEncode(zwmoney) + "&gz=" + HttpUtility.UrlEncode(gz));
        }
    }
}
