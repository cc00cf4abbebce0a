/*
 * Builds a page of jobs marked as high-salary, with two sidebars of companies, scoped either to
 * the whole site or to the sub-site picked from the request host. Page_Load resolves the host
 * first: a host other than www looks up a class list and title fields, and falls back to www when
 * no class list is found. Each later query then runs either unfiltered or with an added in
 * (fzclass) filter. The job list is paged through Paginator, and Application["isPastShow"] decides
 * which company statuses appear. ImageButton1_Click turns the search form into a query string for
 * Default_search2.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using ClassLibrary1;
namespace BrivaNor.PersonDH
{
    public partial class heightZW : Class1
    {
        public string s_style;
        /// <summary>
        /// Sub-site name, keywords and description, read from the host record. They stay null on
        /// www or when the host record has no row.
        /// </summary>
        public string fzclass; public string fzName; public string fz_key; public string fz_de;
        BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = DateTime.Now;
            s_style = UI.default_style; string fz_host = strClass.HostString();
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
            if (string.IsNullOrEmpty(fzclass)) fz_host = "www";

            /////置顶推荐单位贴心盟
            if (fz_host == "www")
            {
                tj_Company.DataSource = MyDataSet("select top 10 pname,qyname,color,qytype from Company_Basemeans where famous = '知企' and isPast='通过' and up_time <> '' and overtime > getdate() order by up_time desc", "tj_Company", true).Tables[0].DefaultView;
            }
            else
            {
                tj_Company.DataSource = MyDataSet("select top 10 pname,qyname,color,qytype from Company_Basemeans where famous = '知企' and isPast='通过' and qyfromid in (" + fzclass + ") and up_time <> '' and overtime > getdate() order by up_time desc", "tj_Company", true).Tables[0].DefaultView;
            }
            tj_Company.DataBind();
            //图聘企业
            if (fz_host == "www")
            {
                pic_Company.DataSource = MyDataSet("select top 10 pname,qyname,qyimg,color from Company_Basemeans where piczp = '通过图招' and isPast='通过' and overtime > getdate() order by up_time desc", "pic_Company", true).Tables[0].DefaultView;
            }
            else
            {
                pic_Company.DataSource = MyDataSet("select top 10 pname,qyname,qyimg,color from Company_Basemeans where piczp = '通过图招' and isPast='通过' and qyfromid in (" + fzclass + ") and overtime > getdate() order by up_time desc", "pic_Company", true).Tables[0].DefaultView;
            }
            pic_Company.DataBind();
            ////查询职位
            string queryStr = null;
            // ToString on a missing Application entry throws, so isPastShow has to be set. The
            // value 不显示 keeps only companies whose isPast is 通过; any other value also admits 未通过.
            if (Application["isPastShow"].ToString() == "不显示")
            {
                queryStr = "t2.isPast='通过' and t1.height='高薪职位'";
            }
            else
            {
                queryStr = "(t2.isPast='未通过' or t2.isPast='通过') and t1.height='高薪职位'";
            }
            int RecordCount; int PageCount;
            int PageSize = 12;
            // A missing Page value converts to 0, and a non-numeric value throws.
            int pageindex = Convert.ToInt32(Request.QueryString["Page"]);

            if (fz_host == "www")
            {
                Companyzp.DataSource = Paginator.MyExecutePage("*", "invite_info t1 inner join Company_Basemeans t2 on (t1.qyname=t2.pname)", queryStr, "t1.id", "up_time desc", pageindex, PageSize, out RecordCount, out PageCount);
            }
            else
            {
                // For a sub-site, the zpfromid filter is put in front of the status condition. For
                // example, fzclass 3,5 gives t1.zpfromid in (3,5) and t2.isPast='通过' and
                // t1.height='高薪职位'.
                string pipeiCC;
                if (string.IsNullOrEmpty(queryStr))
                {
                    pipeiCC = "t1.zpfromid in (" + fzclass + ")";
                }
                else
                {
                    pipeiCC = "t1.zpfromid in (" + fzclass + ") and " + queryStr;

                }
                Companyzp.DataSource = Paginator.MyExecutePage("*", "invite_info t1 inner join Company_Basemeans t2 on (t1.qyname=t2.pname)", pipeiCC, "t1.id", "up_time desc", pageindex, PageSize, out RecordCount, out PageCount);
            }
            Companyzp.DataBind();
            // PageCount and RecordCount are set by whichever MyExecutePage branch ran above.
            paging.InnerHtml = Paginator.Pagination(pageindex, PageCount, RecordCount);
        }

        /// <summary>
        /// Called per bound row: it reads that row's famous column and returns the VIP image tag
        /// when the value is 知企, otherwise an empty string. The bound row has to expose a famous
        /// column, or Eval throws.
        /// </summary>
        public string vip_img()
        {
            string ispast = this.Eval("famous").ToString();
            if (ispast == "知企")
            {
                return "<img src=\"/images/Vip.gif\" alt=\"vip企业\" />";
            }
            return "";
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            string gjz1, gjz2;
            gjz1 = Request.Form["funtype"];
            gjz2 = DropDownList3.SelectedValue;
            string area = Request.Form["jobarea"];
            // Request["keyword"] searches the query string, form, cookies and server variables.
            // When keyword is absent, ToString throws before the redirect.
            string keyword = MyFormatstr(Request["keyword"].ToString());
            string gztype_select = Request.Form["gztype_select"];
            string zw_select = Request.Form["zw_select"];
            string gz_select = Request.Form["gz_select"];

            // Each value is URL-encoded, so a space, comma or & inside a selection stays within
            // its own parameter. The target is one folder up, and gz_select is sent as gz.
            Response.Redirect("../Default_search2.aspx?s2=" + HttpUtility.UrlEncode(gjz1) + "&s3=" + HttpUtility.UrlEncode(gjz2) + "&s4=" + HttpUtility.UrlEncode(area) + "&s5=" + HttpUtility.UrlEncode(keyword) + "&gztype=" + HttpUtility.UrlEncode(gztype_select) + "&zwmoney=" + HttpUtility.UrlEncode(zw_select) + "&gz=" + HttpUtility.UrlEncode(gz_select));
        }
    }
}
