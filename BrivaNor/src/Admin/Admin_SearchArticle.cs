/*
 * Searches Article_Content by title and lets an admin delete checked results. On first load,
 * Page_Load checks permission 01 and takes the search term from the search request value or, when
 * absent, from the "key" cookie. It then binds one page of matches, 20 rows per page.
 * Search_Button_Click only redirects with the term in the URL, so every search goes through
 * Page_Load. DelNews_Button_Click deletes the checked ids and transfers to the article list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using ClassLibrary1;

namespace BrivaNor.Admin
{
    ///<summary>
    /// -标签搜索
    ///<summary>
    public class Admin_SearchArticle : Class1
    {
        Code.Admin CA = new Code.Admin();
        int ToPage;
        /// <summary>
        /// Static, so this HTML link history is shared by every request and user in the application
        /// and grows with each new search.
        /// </summary>
        public static string s_cook;
        string session;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox searchArticle;
        protected Button Search_Button;
        protected Repeater Manage_News;
        protected Button DelNews_Button;
        protected HtmlGenericControl paging;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Login, permission check and binding all run only on the first request, not on
            // postbacks.
            if (!IsPostBack)
            {
                AdminLogin();
                session = Request.Cookies["AdminUser"].Values["name"];
                if (CA.Exists_Purview(this.session, "01"))
                {
                    this.NoPurview();
                    return;
                }

                // Runs when no cookie exists yet or when a search value was passed. Otherwise the
                // stored term from the earlier cookie is reused.
                if (Request.Cookies["key"] == null || Request["search"] != null)
                {
                    HttpCookie key = new HttpCookie("key");
                    // The cookie is new, so its keyText starts as null; the check passes whenever
                    // a search value is present, and a link is added to s_cook.
                    if (key["keyText"] != Request["search"])
                    {
                        key["keyText"] = Request["search"];
                        s_cook = s_cook + "<a href=\"Admin_SearchArticle.aspx?search=" + key["keyText"] + "\">" + key["keyText"] + "</a> | ";
                    }
                    this.searchArticle.Text = key["keyText"];
                    // The term is kept for one hour after the latest search.
                    key.Expires = DateTime.Now.AddHours(1);
                    Response.Cookies.Add(key);
                }
                else
                {
                    this.searchArticle.Text = Request.Cookies["key"]["keyText"];
                }
                int PageSize = 20;
                // Convert.ToInt32 of a missing Page value returns 0.
                this.ToPage = Convert.ToInt32(Request.QueryString["Page"]);
                int pagecount;
                int allcount;
                // The term is matched anywhere in the title, with single quotes doubled, and
                // results are ordered newest id first.
                Manage_News.DataSource = Paginator.MyExecutePage("*", "Article_Content", "title like '%" + this.searchArticle.Text.Trim().Replace("'", "''") + "%'", "id", "id desc", this.ToPage, PageSize, out pagecount, out allcount);
                Manage_News.DataBind();
                paging.InnerHtml = Paginator.Pagination(ToPage, allcount, pagecount);
                Session["url"] = Request.Url.ToString();
            }
        }
        protected void Search_Button_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Admin_SearchArticle.aspx?search=" + HttpUtility.UrlEncode(this.searchArticle.Text));
        }
        protected void DelNews_Button_Click(object sender, System.EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            if (CA.Exists_Purview(this.session, "04"))
            {
                this.NoPurview();
                return;
            }
            string str = "";
            String chid = "";
            // Each checked row's ToolTip holds the article id used below.
            foreach (RepeaterItem r in Manage_News.Items)
            {
                CheckBox cb = (CheckBox)r.FindControl("CheckBox1");
                if (cb.Checked == true)
                {
                    str = str + cb.ToolTip + ",";
                }

            }
            // With nothing checked, the handler returns and no DELETE is issued.
            if (str.Length <= 0)
            {
                chid = "0";
                return;
            }
            // Drops the trailing comma: checked ids 5 and 9 give "5,9,", then "5,9".
            chid = str.Remove(str.Length - 1);
            String sql = "delete from [Article_Content] where id in (" + chid + ")";
            MysqlExecute(sql);
            Server.Transfer("Admin_Article.aspx");
        }
    }
}
