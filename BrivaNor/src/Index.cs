/*
 * Builds the home page for either the main host or a sub-site. Page_Load reads the host prefix;
 * for anything other than www it looks up the sub-site's class list and display fields, and falls
 * back to www behaviour when that list is empty. The chosen mode then drives three repeaters: a
 * paged WillJob list of 20 ordered by addtime, the ten newest articles with pid 4, and ten random
 * WillJob rows. In sub-site mode each of the three is filtered by the class list.
 * ImageButton1_Click forwards the search form values to Default_search.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrivaNor.Code;

namespace BrivaNor
{
    public class Index : Class1
    {
        public string s_style = "";

        public string fzclass = "";//分站操作，ClassName 列
        public string fzName = "";//求职意向分站
        public string fz_key = "";//分站Key
        public string fz_de = "";

        /// <summary>
        /// Supplies default_style for the page template.
        /// </summary>
        BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();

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

        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = DateTime.Now;
            string cstring = ClassLibrary1.strClass.HostString();
            if (cstring != "www")
            {
                // fzclass is spliced unquoted into the IN (...) clauses below, so it must already
                // be text that is valid inside such a list.
                fzclass = Code.Host.host_class(cstring);
                using (System.Data.SqlClient.SqlDataReader dr = Code.Host.host_TitleName(cstring))
                {
                    if(dr.Read())
                    {
                        fzName = dr["Host_CnName"].ToString();
                        fz_key = dr["Host_key"].ToString();
                        fz_de = dr["Host_De"].ToString();
                    }
                }
            }
            // A sub-host with no class list is treated as www, so the IN filters never receive an
            // empty list, although fzName and the other display fields may still have been set.
            if (string.IsNullOrEmpty(fzclass)) cstring = "www";

            //模板样式调用
            s_style = UI.default_style;

            int z = 20;
            // A missing Page value converts to 0 and is passed to the pager as it is.
            int z1 = Convert.ToInt32(Request.QueryString["Page"]);
            int zz; int zz1;
            if (cstring == "www")
            {
                // zz receives the record count and zz1 the page count, which matches the argument
                // order Pagination expects below.
                RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "WillJob", "id", "addtime desc", z1, z, out zz, out zz1);
            }
            else
            {
                RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "WillJob", "JobFrom in (" + fzclass + ")", "id", "addtime desc", z1, z, out zz, out zz1);
            }
            RP1.DataBind();
            paging.InnerHtml = ClassLibrary1.Paginator.Pagination(z1, zz1, zz);
            if (cstring == "www")
            {
                Rpnews.DataSource =  MyDataSet("select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 order by id desc", "newstb", true).Tables[0].DefaultView;
            }
            else
            {
                // Still limited to pid 4 and the ten newest by id, but also filtered by
                // ArticleFrom against the same class list.
                Rpnews.DataSource = MyDataSet("select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 and ArticleFrom in (" + fzclass + ") order by id desc", "newstb", true).Tables[0].DefaultView;
            }
            Rpnews.DataBind();
            if (cstring == "www")
            {
                // order by newid() makes SQL Server return a different random ten rows on each
                // load.
                RnRCJL.DataSource = MyDataSet("select top 10 * from willjob order by newid()", "RnRCJL").Tables[0].DefaultView;
            }
            else
            {
                RnRCJL.DataSource = MyDataSet("select top 10 * from willjob where JobFrom in (" + fzclass + ") order by newid()", "RnRCJL").Tables[0].DefaultView;
            }
            RnRCJL.DataBind();
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            string funtype = Request.Form["funtype"];
            string s3 = DropDownList3.SelectedValue;
            string s4 = Request.Form["jobarea"];
            // ToString on a missing keyword value throws; the other fields are read without that
            // call.
            string s5 = MyFormatstr(Request["keyword"].ToString());
            string gztype = Request.Form["gztype_select"];
            string zwmoney = Request.Form["zw_select"];
            string xl = Request.Form["gz_select"];
            // funtype goes out as s2, the dropdown value as s3, jobarea as s4 and the keyword as
            // s5, each URL-encoded, followed by three named filter parameters.
            Response.Redirect("/Default_search.aspx?s2=" + Server.UrlEncode(funtype) + "&s3=" + Server.UrlEncode(s3) + "&s4=" + Server.UrlEncode(s4) + "&s5=" + Server.UrlEncode(s5) + "&gztype=" + Server.UrlEncode(gztype) + "&zwmoney=" + Server.UrlEncode(zwmoney) + "&xl=" + Server.UrlEncode(xl));
        }
    }
}
