/*
 * Builds a page with a paged list of WillJob rows (20 per page, newest first), the ten newest
 * Article_Content rows with pid 4, and ten random WillJob rows. When the request's host prefix is
 * not "www" and maps to a non-empty category list, all three queries are limited to rows whose
 * source column is in that list. The search button's handler reads the form fields and redirects
 * to one of two search pages, passing the chosen values as query-string parameters.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using ClassLibrary1;
using System.Web.SessionState;
using System.Data.Sql;
using System.Data.Common;
using BrivaNor.Code;

namespace BrivaNor
{
    public partial class Companyzp : BrivaNor.Class1
    {
        BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        public string s_style;
        public string fzclass;
        /// <summary>
        /// Filled only for non-www hosts, from the host's Host_CnName column, when the title lookup
        /// returns a row.
        /// </summary>
        public string fzName;

        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = System.DateTime.Now;

            string hostV = ClassLibrary1.strClass.HostString();

            //判断域名
            if (hostV != "www")
            {
                //根据域名获取分站的分类等级
                fzclass = Code.Host.host_class(hostV);
                //根据域名获取分站的标题信息
                using (SqlDataReader hhdr = Code.Host.host_TitleName(hostV))
                {
                    if (hhdr.Read())
                        fzName = hhdr["Host_CnName"].ToString();
                }
            }
            // A sub-host with no category list falls back to the unfiltered queries, so it shows
            // the whole site's data just as "www" does.
            if (string.IsNullOrEmpty(fzclass)) hostV = "www";

			s_style=UI.default_style;

            int EndPage1 = 20;
            // A missing Page parameter is null, and Convert.ToInt32 turns null into 0; non-numeric
            // text throws FormatException.
            int Page1 = System.Convert.ToInt32(Request.QueryString["Page"]);
            int PageCount1 = 0;
            int RecordAll1 = 0;

            if (hostV == "www")
            {
                // The paginator fills PageCount1 and RecordAll1 through its out parameters, so the
                // pagination HTML can only be built after this call.
                RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "WillJob", "id", "addtime desc", Page1, EndPage1, out PageCount1, out RecordAll1).DefaultView;
            }
            else
            {
                RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "WillJob", @"JobFrom in (" + fzclass + ")", "id", "addtime desc", Page1, EndPage1, out PageCount1, out RecordAll1).DefaultView;
            }
            RP1.DataBind();
            // Uses the page number as requested together with the totals returned by whichever
            // query branch ran above.
            paging.InnerHtml = ClassLibrary1.Paginator.Pagination(Page1, RecordAll1, PageCount1);

            if (hostV == "www")
            {
                //职场佳音
                Rpnews.DataSource = base.MyDataSet("select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 order by id desc", "newstb", true).Tables[0].DefaultView;
            }
            else
            {
                //职场佳音
                Rpnews.DataSource = base.MyDataSet(@"select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 and ArticleFrom in ("+fzclass+") order by id desc", "newstb", true).Tables[0].DefaultView;
            }

            Rpnews.DataBind();

            if (hostV == "www")
            {
                //热门人才
                RnRCJL.DataSource = base.MyDataSet("select top 10 * from willjob order by newid()", "RnRCJL").Tables[0].DefaultView;
            }
            else
            {
                //热门人才
                RnRCJL.DataSource = base.MyDataSet(@"select top 10 * from willjob where JobFrom in (" + fzclass + ") order by newid()", "RnRCJL").Tables[0].DefaultView;
            }
            RnRCJL.DataBind();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string s1 = null;
            string s2 = null;

            string position = Request.Form["position"];
            // The posted value is a comma pair, and only its second part is used: "12,Sales" gives
            // s1 = "Sales". An empty first part leaves s1 null, which becomes an empty parameter
            // in the redirect URL.
            string[] positionParts = position.Split(',');
            if (positionParts[0] != "")
            {
                s1 = positionParts[1].ToString();
            }
            string s3 = DropDownList3.SelectedValue;
            string workArea = workadd.Value;
            // Same comma-pair handling as position, for the hidden work-area field.
            string[] workAreaParts = workArea.Split(',');
            if (workAreaParts[0] != "")
            {
                s2 = workAreaParts[1].ToString();
            }
            string s4 = MyFormatstr(Request["keyword"].ToString());
            // The parameter names do not follow the variable names: s2 carries the position, s3
            // the second dropdown's value, s4 the work area and s5 the formatted keyword.
            if (DropDownList1.SelectedValue == "搜索人才")
            {
                Response.Redirect("Default_search.aspx?s2=" + Server.UrlEncode(s1) + "&s3=" + Server.UrlEncode(s3) + "&s4=" + Server.UrlEncode(s2) + "&s5=" + Server.UrlEncode(s4) + "");
            }
            else
            {
                Response.Redirect("Default_search2.aspx?s2=" + Server.UrlEncode(s1) + "&s3=" + Server.UrlEncode(s3) + "&s4=" + Server.UrlEncode(s2) + "&s5=" + Server.UrlEncode(s4) + "");
            }
        }

    }
}
