/*
 * Lists the logged-in company's bumen rows thirty per page and deletes the rows whose ids were
 * ticked in the posted Checkbox field. Both queries only touch rows whose qyname equals the name
 * in the qyUser cookie. That name has its single quotes doubled before it goes into the SQL text.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using HHLimit;

namespace BrivaNor.Company
{
    public class buman : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected BrivaNor.ascx_PageTop2 PageTop2;

        protected LeftDH LeftPage;

        protected Repeater RP1;

        protected Button del_Button1;

        protected System.Web.UI.HtmlControls.HtmlGenericControl paging;

        protected BrivaNor.ascx_PageFooter PageFooter1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.MyqyLogin();//验证是否登陆

            int pageSize = 30;
            int recordCount, pageCount;
            // A missing ToPage value converts to 0, and a non-numeric one throws; what page 0
            // means is left to Paginator.
            int ToPage = Convert.ToInt32(Request.QueryString["ToPage"]);

            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "bumen", "qyname='" + EscapeSql(Request.Cookies["qyUser"]["name"]) + "'", "id", "id desc", ToPage, pageSize, out  recordCount, out  pageCount);
            RP1.DataBind();
            paging.InnerHtml = ClassLibrary1.Paginator.Pagination(ToPage, pageCount, recordCount);
        }

        protected void del_Button1_Click(object sender, EventArgs e)
        {
            string str = Request.Form["Checkbox"];
            if (string.IsNullOrEmpty(str) == false)
            {
                // Keeps only the comma-separated pieces that parse as integers, so "3, x,5"
                // becomes "3,5". If none survive, the string is empty and the else branch reports
                // that nothing was selected.
                str = string.Join(",", str.Split(',').Select(item => item.Trim()).Where(item => { int id; return int.TryParse(item, out id); }));
            }
            if (string.IsNullOrEmpty(str) == false)
            {
                // The qyname condition limits the delete to the company's own rows, even when ids
                // of other rows are posted.
                MysqlExecute("delete from [bumen] where id in(" + str + ") and qyname='" + EscapeSql(Request.Cookies["qyUser"]["name"]) + "'");
                JsWindows("删除成功", "bumen.aspx");
            }
            else
            {
                JsWindows("请选择删除项");
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote, so O'Hara becomes O''Hara inside a quoted SQL literal;
            // null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
