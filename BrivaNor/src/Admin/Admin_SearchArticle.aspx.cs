/*
 * Lists Article_Content rows whose title contains a search term, twenty per page, and deletes the
 * rows the admin checks. On the first load of a request, the term comes from the search request
 * value or, when that is absent, from the key cookie. A changed term is written back to the cookie
 * for an hour and appended as a link to the static s_cook string. Search_Button_Click redirects
 * with the term in the query string so the listing runs again as a GET.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClassLibrary1;//额外的类
using BrivaNor.Code;
using BrivaNor.DAL;

namespace BrivaNor.Admin
{
    public class Admin_SearchArticle : Class1
    {
        int ToPage;

        BrivaNor.Code.Admin CA = new Code.Admin();//实例化
        /// <summary>
        /// Static, so it is shared by all requests and admins, and it only grows within this class.
        /// </summary>
        public static string s_cook ;
        string session;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected TextBox searchArticle;
        protected Button Search_Button;
        protected Repeater Manage_News;
        protected Button DelNews_Button;
        protected System.Web.UI.HtmlControls.HtmlGenericControl paging;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)//初始加载添加这个属性来控制
            {
                AdminLogin();
                session = Request.Cookies["AdminUser"].Values["name"];
                if (CA.Exists_Purview(session, "01")) { NoPurview(); return; }
                // Taken when there is no key cookie yet or a search value was supplied.
                if (Request.Cookies["key"] == null||Request["search"]!=null)
                {

                    HttpCookie info = Request.Cookies["key"] ?? new System.Web.HttpCookie("key");
                    // A link is added only when the term differs from the cookie's; with neither a
                    // cookie nor a search value, both are null and nothing is appended.
                    if (info["keyText"] != Request["search"])
                    {
                        info["keyText"] = Request["search"];
                        s_cook += "<a href=\"Admin_SearchArticle.aspx?search=" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(info["keyText"])) + "\">" + HttpUtility.HtmlEncode(info["keyText"]) + "</a> | ";
                    }
                    //搜索框默认显示搜索的值
                    searchArticle.Text = info["keyText"];
                    info.Expires = System.DateTime.Now.AddHours(1);
                    Response.Cookies.Add(info);
                }
                else
                {
                    //搜索框默认显示搜索的值
                    searchArticle.Text = Request.Cookies["key"]["keyText"];
                }
                //=====
                int pages = 20;
                // Convert.ToInt32 turns a missing Page value (null) into 0.
                ToPage = Convert.ToInt32(Request.QueryString["Page"]);
                //数据库分页
                int pageCount, rowCount;


                #region 查询分页方法
                // Quotes are doubled so the term stays inside the LIKE literal; an empty term
                // matches every title.
                Manage_News.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "Article_Content", "title like '%" + searchArticle.Text.Trim().Replace("'", "''") + "%'", "id", "id desc", ToPage, pages, out rowCount, out pageCount);//调用分页查询方法
                Manage_News.DataBind();

                //调用ClassLibrary1的分页方法
                paging.InnerHtml = ClassLibrary1.Paginator.Pagination(ToPage, pageCount, rowCount);
                Session["url"] = Request.Url.ToString();
                #endregion
            }
        }


        protected void Search_Button_Click(object sender, EventArgs e)
        {
            Response.Redirect("Admin_SearchArticle.aspx?search=" + HttpUtility.UrlEncode(searchArticle.Text) + ""); return;
        }






        protected void DelNews_Button_Click(object sender, EventArgs e)
        {
           
            // Delete has its own purview code, checked on the postback.
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            if (CA.Exists_Purview(session, "04")) { NoPurview(); return; }
            string delid = "";
            string id = "";
            foreach (RepeaterItem itemrow in Manage_News.Items)
            {
                CheckBox deldong = (CheckBox)itemrow.FindControl("CheckBox1");
                if (deldong.Checked)//checkbox为勾选
                {
                    // Each row's CheckBox1 ToolTip holds the article id.
                    delid = delid + deldong.ToolTip + ",";//找到绑定的指定列
                }
            }
            if (delid.Length <= 0) { id = "0"; }
            else
            {
                // Drops the trailing comma: "3,7," becomes "3,7".
                id = delid.Remove(delid.Length - 1);
                string sql = "delete from [Article_Content] where id in (" + id + ")";


                MysqlExecute(sql);

                // Transfers to the article list without a confirmation message.
                Server.Transfer("Admin_Article.aspx");

                return;//直接结束没有提示信息
            }
        }



    }
}
