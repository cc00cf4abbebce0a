/*
 * Lists guestbook messages thirty to a page, newest first, and deletes them for an administrator.
 * Page_Load checks the admin login, removes one message when the query string asks for it, then
 * binds the requested page and writes its navigation. Button1_Click deletes every checked id and
 * then calls JsWindows with this page's address.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;
using ClassLibrary1;

namespace BrivaNor.Admin.Company
{
    public partial class GuestBook :Class1
    {
        string _check;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // This is read on every request, postbacks included, because Page_Load runs before
            // Button1_Click, which relies on it.
            _check = Request["Checkbox"];
            if (!IsPostBack)
            {
                if (q("Action") == "Del")
                {
                    // Convert.ToInt32 lets only an integer reach the statement; non-numeric text
                    // throws instead.
                    MysqlExecute("delete from GuestBook where id = " + Convert.ToInt32(q("id")) + "");
                }

                int pageSize = 30;  //每页大小
                int totalRecord;    //总记录数
                int totalPage;      //总页数
                // A missing Page parameter converts to 0.
                int curPage = Convert.ToInt32(Request.QueryString["Page"]);

                ManageGuest.DataSource = Paginator.MyExecutePage("*", "GuestBook", "id", "id desc", curPage, pageSize, out totalRecord, out totalPage);
                ManageGuest.DataBind();
                pading.InnerHtml = Paginator.Pagination(curPage, totalPage, totalRecord);
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (_check != null)
            {
                string ids = ToIdList(_check);
                // When no part parses, no delete runs, yet the message still shows.
                if (ids.Length > 0)
                {
                    MysqlExecute("delete from GuestBook where id in (" + ids + ")");
                }
                JsWindows("删除成功", "GuestBook.aspx");
            }
        }

        /// <summary>
        /// Keeps only the parts that parse as integers, so " 3, x,12" gives "3,12".
        /// </summary>
        private static string ToIdList(string values)
        {
            List<string> ids = new List<string>();
            foreach (string part in values.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            return string.Join(",", ids.ToArray());
        }
    }
}
