/*
 * Lists WillJob rows for an administrator, thirty per page, filtered by a name search and by the
 * JobFrom values the admin's region allows. Page_Load checks the login and turns the region string
 * into a JobFrom IN clause. It passes the combined where text to Paginator.MyExecutePage, binds
 * the repeater and paging HTML, and stores the current URL in Session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace BrivaNor.Admin
{
    public class Admin_Person_info2 : Class1
    {
        private string c_sql;
        private string Pruview;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Repeater RP1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl paging;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            //管理员验证
            AdminLogin();

            //权限范围
            Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
       
        
            // "-1" means no region limit, so c_sql stays null and adds nothing to the where text.
            // A region that yields no integers becomes " and 1=0", which matches no row.
            if (Pruview != "-1")
            {
                string scope = PruviewList(Pruview);
                c_sql = scope.Length > 0 ? " and JobFrom in (" + scope + ")" : " and 1=0";
            }
            string key = q("search");

            int pagesize = 30;//每页显示记录数;
            int totalPage;
            int totalcount;
            int currentpage = Convert.ToInt32(Request.QueryString["Page"]);

            // An empty or missing search gives "like '%%'", which matches every non-null
            // prealname.
            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "WillJob", "prealname like '%" + (key ?? "").Replace("'", "''") + "%'" + c_sql, "id", "id desc", currentpage, pagesize, out totalcount, out totalPage);
            RP1.DataBind();
            this.paging.InnerHtml = ClassLibrary1.Paginator.Pagination(currentpage, totalPage, totalcount);

            Session["url"] = this.Request.Url.ToString();
        }

        /// <summary>
        /// Keeps only the comma-separated parts that parse as int, in their original order and with
        /// duplicates kept. For example, " 3, x,07" gives "3,7".
        /// </summary>
        private static string PruviewList(string value)
        {
            List<string> ids = new List<string>();
            foreach (string part in (value ?? "").Split(','))
            {
                int n;
                if (int.TryParse(part.Trim(), out n))
                {
                    ids.Add(n.ToString());
                }
            }
            return string.Join(",", ids.ToArray());
        }
    }
}
