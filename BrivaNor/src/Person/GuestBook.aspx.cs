/*
 * Lists guest book messages for the logged-in personal member, 30 per page with the highest id
 * first. On first load it looks up the member's realname in Person_Basemeans. It then filters
 * GuestBook by username equal to that real name, not the login name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ClassLibrary1;

namespace BrivaNor.Person
{
    public class GuestBook : Class1
    {
        private string s_User,_name;
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected Repeater GB_RP;
        protected HtmlGenericControl paging;
        protected ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyUserLogin();
            s_User = Request.Cookies["User"]["name"];
            if (!IsPostBack)
            {
                using (SqlDataReader dr = MyDataReader("select realname from Person_Basemeans where pname='" + SqlText(s_User) + "'"))
                {
                    if (dr.Read())
                        _name = (string)dr[0];
                }
                
                int pageSize = 30;
                int all, page;
                int pageNow = Convert.ToInt32(Request.QueryString["Page"]);
                GB_RP.DataSource = Paginator.MyExecutePage("*", "GuestBook", "username='" + SqlText(_name) + "'", "id", "id desc", pageNow, pageSize, out page, out all);
                GB_RP.DataBind();
                paging.InnerHtml = Paginator.Pagination(pageNow, all, page);
            }
        }

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
