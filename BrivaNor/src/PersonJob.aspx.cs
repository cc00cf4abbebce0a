/*
 * Builds a job-listing page whose data is narrowed to one site branch when the request's host part
 * maps to one, and left unfiltered for "www". On load it binds a recommended-company repeater, a
 * picture-recruitment repeater and a paged list of job posts joined to their companies, then
 * writes the pager HTML from the counts the paging query returns. The search button collects the
 * position, age, work address and keyword choices and redirects to one of two search pages.
 * vip_img is meant for calls from data-bound templates, where it reads the current row.
 */
using System;
using System.Web.UI;

namespace BrivaNor
{
    public class PersonJob :Class1
    {
        /// <summary>
        /// Supplies default_style, which is copied into s_style on each load.
        /// </summary>
        BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        public string s_style;
        public string fzclass;
        public string fzName;

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.DropDownList DropDownList3;
        protected System.Web.UI.HtmlControls.HtmlInputHidden workadd;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Repeater Companyzp;
        protected System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected System.Web.UI.WebControls.Repeater pic_Company;
        protected System.Web.UI.WebControls.Repeater tj_Company;
        protected ascx_PageFooter PageFooter;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // Assigned through the type name, so StartTime is static and each request overwrites
            // the one stored value.
            SelvaRix.Model_Time.StartTime = DateTime.Now;
            
            s_style = UI.default_style;

            // Any host value other than "www" is treated as a possible branch site.
            string host = ClassLibrary1.strClass.HostString();
            if (host != "www")
            {
                // fzclass is spliced unquoted into "in (...)" clauses below, so it must hold a
                // list of ids in SQL syntax.
                fzclass = BrivaNor.Code.Host.host_class(host);
                using (System.Data.SqlClient.SqlDataReader hhdr = BrivaNor.Code.Host.host_TitleName(host))
                {
                    // Only the first row's Host_CnName is used; with no row fzName stays null.
                    if (hhdr.Read())
                        fzName = hhdr["Host_CnName"].ToString();
                }
            }
            // When the host yields no branch list, the page falls back to the "www" queries, so no
            // query is built with an empty "in ()" clause.
            if (string.IsNullOrEmpty(fzclass)) host = "www";

            //公司推荐
            if (host == "www")
            {
                // The expiry cutoff is DateTime.Now in its string form, compared by SQL against
                // overtime.
                tj_Company.DataSource = MyDataSet("select top 10 pname,qyname,color,qytype from Company_Basemeans where famous = '知企' and isPast='通过' and up_time <> '' and overtime > '" + System.DateTime.Now + "' order by up_time desc", "tj_Company", true).Tables[0].DefaultView;
            }
            else
            {
                tj_Company.DataSource = MyDataSet("select top 10 pname,qyname,color,qytype from Company_Basemeans where famous = '知企' and isPast='通过' and qyfromid in (" + fzclass + ") and up_time <> '' and overtime > '" + System.DateTime.Now + "' order by up_time desc", "tj_Company", true).Tables[0].DefaultView;
            }
            tj_Company.DataBind();
            //公司推荐

            //招聘会
            if (host == "www")
            {
                pic_Company.DataSource = MyDataSet("select top 10 pname,qyname,qyimg,color from Company_Basemeans where piczp = '通过图招' and isPast='通过' and overtime > '" + System.DateTime.Now + "' order by up_time desc", "pic_Company", true).Tables[0].DefaultView;
            }
            else
            {
                pic_Company.DataSource = MyDataSet("select top 10 pname,qyname,qyimg,color from Company_Basemeans where piczp = '通过图招' and isPast='通过' and qyfromid in (" + fzclass + ") and overtime > '" + System.DateTime.Now + "' order by up_time desc", "pic_Company", true).Tables[0].DefaultView;
            }
            pic_Company.DataBind();
            //招聘会

            string s_SqlWhere = null;
            // Application["isPastShow"] decides whether job posts of only approved companies are
            // listed, or those of approved and unapproved ones.
            if (Application["isPastShow"].ToString() == "不显示")
            {
                s_SqlWhere = "t2.isPast='通过'";
            }
            else
            { s_SqlWhere = "t2.isPast='未通过' or t2.isPast='通过'"; }

            int Page_size = 12;
            // A missing Page parameter gives a null string, which Convert.ToInt32 turns into 0.
            int Page_index = Convert.ToInt32(Request.QueryString["Page"]);
            int RecordCount = 0, PageCount = 0;
            if (host == "www")
            {
                // The right join keeps every company row even with no matching job row; 12 rows
                // per page, newest uptime first, with t1.id passed as the key column, and the
                // total rows and pages returned through the out parameters.
                Companyzp.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "invite_info t1 right join Company_Basemeans t2 on (t1.qyname=t2.pname)", s_SqlWhere, "t1.id", "uptime desc", Page_index, Page_size, out RecordCount, out PageCount);
            }
            else
            {
                // For a branch site the zpfromid filter is joined to the approval condition with
                // "and".
                string Where = null;
                if (string.IsNullOrEmpty(s_SqlWhere))
                {
                    Where = "t1.zpfromid in (" + fzclass + ")";
                }
                else 
                {
                    Where = "t1.zpfromid in (" + fzclass + ") and " + s_SqlWhere;
                }
                
                Companyzp.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "invite_info t1 right join Company_Basemeans t2 on (t1.qyname=t2.pname)", Where, "t1.id", "uptime desc", Page_index, Page_size, out RecordCount, out PageCount);
            }
            Companyzp.DataBind();
            // Must run after the paging query, since PageCount and RecordCount are only filled by
            // it.
            paging.InnerHtml = ClassLibrary1.Paginator.Pagination(Page_index, PageCount, RecordCount);
        }

        /// <summary>
        /// Returns a VIP badge img tag when the current data item's famous column is "知企",
        /// otherwise an empty string.
        /// </summary>
        public string vip_img()
        {
            string famous = Eval("famous").ToString();
            if (famous=="知企")
            {
                return "<img src=\"images/Vip.gif\" alt=\"vip企业\" />";
            }
            else
            {
                return "";
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string s_post = null;            
            string s_Workaddress = null;

            // The posted list can hold "undefined," entries, which are dropped, and the last
            // character (a trailing separator) is cut, e.g. "A,undefined,B," becomes "A,B," then
            // "A,B"; an empty result leaves s_post null.
            string post = Request.Form["position"].Replace("undefined,", "");
            if (!string.IsNullOrEmpty(post))
            {
                s_post = post.Substring(0, post.Length - 1);
            }

            string s_age = DropDownList3.SelectedValue;

            // The hidden work-address field is cleaned the same way as the position list.
            string address = workadd.Value.Trim().Replace("undefined,", "");
            if (!string.IsNullOrEmpty(address))
            {
                s_Workaddress = address.Substring(0, address.Length - 1);
            }

            string s_btnkeyword = MyFormatstr(Request["keyword"].ToString());

            // The dropdown text "搜索人才" sends the search to Default_search.aspx and any other
            // choice to Default_search2.aspx; a null value becomes an empty parameter through
            // string concatenation.
            if (DropDownList1.SelectedValue == "搜索人才")
            {
                Response.Redirect("Default_search.aspx?s2=" + Server.UrlEncode(s_post) + "&s3=" + Server.UrlEncode(s_age) + "&s4=" + Server.UrlEncode(s_Workaddress) + "&s5=" + Server.UrlEncode(s_btnkeyword) + "");
            }
            else
            {
                Response.Redirect("Default_search2.aspx?s2=" + Server.UrlEncode(s_post) + "&s3=" + Server.UrlEncode(s_age) + "&s4=" + Server.UrlEncode(s_Workaddress) + "&s5=" + Server.UrlEncode(s_btnkeyword)+ "");
            }
        }
    }
}
