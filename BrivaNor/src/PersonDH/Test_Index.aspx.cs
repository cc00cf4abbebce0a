/*
 * Shows a career-tendency assessment page with ten recent pid-4 articles and the ten most viewed
 * postings from approved companies. Without a "User" cookie, JsWindows sends the visitor to
 * ../Default.aspx and loading stops. The subdomain resolves to a class list as on the part-time
 * page. With a list, the article and posting queries are limited to it; without one, the "www"
 * queries run. ImageButton1_Click redirects the search fields to ../Default_search2.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor;
using HHLimit;
using BrivaNor.Code;

namespace BrivaNor.PersonDH
{
    public class Test_Index : Class1
    {
        protected HtmlForm form1;
        protected BrivaNor.ascx.PersonTop PageTop;
        protected DropDownList DropDownList3;
        protected HtmlInputHidden workadd;
        protected ImageButton ImageButton1;
        protected HtmlTable pingceTB;
        protected HtmlGenericControl pingceDIV;
        protected HtmlGenericControl paging;
        protected Repeater Rpnews;
        protected Repeater hot_zw;
        protected ascx_PageFooter PageFoot;

        public string s_style;
        //反查子站信息
        public string fzclass;
        public string fzName;
        public string fz_key;
        public string fz_de;
        public string pcHTML;
        BrivaNor.BLL.Config.UIConfig UIConfig1 = new BrivaNor.BLL.Config.UIConfig();
        protected void Page_Load(object sender, EventArgs e)
        {
            Model_Time.StartTime = DateTime.Now;
            s_style = UIConfig1.default_style;
            // Only the presence of the cookie is checked here.
            if (Request.Cookies["User"] == null)
            {
                JsWindows("请登录后在进行评测。", "../Default.aspx");
                // Returning here skips all host lookup and data binding.
                return;
            }
            #region 子站信息模块
            //子站信息(host取得域名)
            string host = ClassLibrary1.strClass.HostString();
            if (host != "www")
            {
                fzclass = Host.host_class(host);
                SqlDataReader hostreader = Host.host_TitleName(host);
                if (hostreader.Read())
                {
                    fzName = hostreader["Host_CnName"].ToString();
                    fz_key = hostreader["Host_key"].ToString();
                    fz_de = hostreader["Host_De"].ToString();
                }
                hostreader.Close();
            }
            // A subdomain with a null or empty class list is treated as "www", so no "in ()"
            // filter is built.
            if (string.IsNullOrEmpty(fzclass)) host = "www";
            #endregion
            #region 职业倾向测评
            // When an "id" value is present, the form table is hidden and the result block shown.
            // The raw id string is exposed as pcHTML for the markup without being parsed.
            if (!string.IsNullOrEmpty(q("id")))
            {
                pingceTB.Visible = false;
                pingceDIV.Visible = true;
                pcHTML = q("id");
            }
            #endregion
            #region 相关资讯
            if (host == "www")
            {
                Rpnews.DataSource = MyDataSet("select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 order by id desc", "newstb", true).Tables[0].DefaultView;
            }
            else
            {
                Rpnews.DataSource = MyDataSet("select top 10 [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where pid = 4 and ArticleFrom in (" + fzclass + ") order by id desc", "newstb", true).Tables[0].DefaultView;
            }
            Rpnews.DataBind();
            #endregion
            #region 热门职位
            if (host == "www")
            {
                // The condition on t2.isPast sits in WHERE, so postings with no matching
                // Company_Basemeans row are dropped despite the left join.
                hot_zw.DataSource = MyDataSet("select top 10 t1.id,t1.qyname,t1.zpzw,t1.qyname2,t1.zpmoney from [invite_info] t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t2.isPast='通过' order by t1.lookcount desc", "hot_zw", true).Tables[0].DefaultView;
            }
            else
            {
                // The subdomain limit applies to the company's qyfromid, not to a column of
                // invite_info.
                hot_zw.DataSource = MyDataSet("select top 10 t1.id,t1.qyname,t1.zpzw,t1.qyname2,t1.zpmoney from [invite_info] t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t2.isPast='通过' and t2.qyfromid in (" + fzclass + ") order by t1.lookcount desc", "hot_zw", true).Tables[0].DefaultView;
            }
            hot_zw.DataBind();
            #endregion
        }
        //搜索
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            string s2 = Request.Form["funtype"];
            string s3 = DropDownList3.SelectedValue;
            string s4 = Request.Form["jobarea"];
            string s5 = MyFormatstr(Request["keyword"].ToString());
            string gztype = Request.Form["gztype_select"];
            string zwmoney = Request.Form["zw_select"];
            string gz = Request.Form["gz_select"];
            // HttpUtility.UrlEncode returns null for a null form value, which concatenates as an
            // empty parameter. The salary select is sent here as "gz".
            Response.Redirect("../Default_search2.aspx?s2=" + HttpUtility.UrlEncode(s2) + "&s3=" + HttpUtility.UrlEncode(s3) + "&s4=" + HttpUtility.UrlEncode(s4) + "&s5=" + HttpUtility.UrlEncode(s5) + "&gztype=" + HttpUtility.UrlEncode(gztype) + "&zwmoney=" + HttpUtility.UrlEncode(zwmoney) + "&gz=" + HttpUtility.UrlEncode(gz) + "");
        }
    }
}
