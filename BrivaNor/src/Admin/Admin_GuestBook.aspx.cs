/*
 * Admin page that lists guest book rows 30 per page, highest id first, and deletes the rows whose
 * ids arrive in the Checkbox request value. A delete happens either on a first request whose
 * q("Action") is "Del" or on a postback through Button1. Page_Load calls AdminLogin, then stores
 * the checkbox value in _check for Button1_Click to read later in the same request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using ClassLibrary1;
using BrivaNor.Code;

namespace BrivaNor.Admin
{
    public class Admin_GuestBook : Class1
    {
        /// <summary>
        /// Set on every Page_Load, so Button1_Click, which ASP.NET runs after Page_Load, sees the
        /// ids of the current request.
        /// </summary>
        private string _check;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Repeater ManageGuest;
        protected System.Web.UI.HtmlControls.HtmlGenericControl pading;
        protected Button Button1;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            _check = Request["Checkbox"];
            if (!IsPostBack)
            {
                if (q("Action") == "Del")
                {
                    // The delete runs only when IsIdList accepts the value, such as "3, 7,12";
                    // JsWindows is called whether or not anything was deleted.
                    if (IsIdList(_check)) MysqlExecute("delete from GuestBook where id in (" + _check + ")");
                    JsWindows("删除成功", "Admin_GuestBook.aspx");
                }
                int pagesize = 30, recordscount, pagecount;
                // Convert.ToInt32 gives 0 when Page is absent and throws on non-numeric text.
                int page = Convert.ToInt32(Request.QueryString["Page"]);
                ManageGuest.DataSource = Paginator.MyExecutePage("*", "GuestBook", "id", "id desc", page, pagesize, out pagecount, out recordscount);
                ManageGuest.DataBind();
                pading.InnerHtml = Paginator.Pagination(page, recordscount, pagecount);

            }
        }
        private static bool IsIdList(string value)
        {
            // Accepts one or more digit runs separated by commas, with whitespace allowed around
            // each. For example, "1,2, 3" passes, while "1;2", "-4", "" and null fail.
            return value != null && Regex.IsMatch(value, @"^\s*\d+(\s*,\s*\d+)*\s*$");
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (IsIdList(_check)) { MysqlExecute("delete from GuestBook where id in (" + _check + ")"); JsWindows("删除成功", "Admin_GuestBook.aspx"); }
        }
    }

}
