/*
 * Lets a logged-in company member set its guest book option and list the messages addressed to it.
 * On first load it reads Company_Login.GuestBook into RadioButtonList1. It also binds that
 * company's GuestBook rows, 30 per page with the highest id first. Button1_Click writes the
 * selected value back and hands "GuestBook.aspx" to JsWindows with a success message.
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
namespace BrivaNor.Company
{
  public class GuestBook : Class1
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected RadioButtonList RadioButtonList1;
        protected Button Button1;
        protected Repeater GB_RP;
        protected HtmlGenericControl paging;
        protected ascx_PageFooter PageFooter;

        public string qySession;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();
            // qySession is read on every request, postbacks included, because Button1_Click uses
            // it in its WHERE clause.
            qySession = Request.Cookies["qyUser"]["name"];
            if(!IsPostBack)
            {
                using (SqlDataReader dr = MyDataReader("select GuestBook from Company_Login where qyname='" + SqlText(qySession) + "'"))
                {
                    // With no matching row, the radio list keeps the selection from its markup.
                    if (dr.Read())
                        RadioButtonList1.SelectedValue = dr["GuestBook"].ToString();	
                }
                int pageSize = 30;
                int all, page;
                int pageNow = Convert.ToInt32(Request.QueryString["Page"]);
                GB_RP.DataSource = Paginator.MyExecutePage("*", "GuestBook", "qyname='" + SqlText(qySession) + "'", "id", "id desc", pageNow, pageSize, out page, out all);
                GB_RP.DataBind();
                paging.InnerHtml = Paginator.Pagination(pageNow, all, page);
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string htype = RadioButtonList1.SelectedValue;
            // The selected value is placed without quotes, so the statement only parses when the
            // list's values are numeric.
            MysqlExecute("update Company_Login set GuestBook=" + htype + " where qyname='" + SqlText(qySession) + "'");
            JsWindows("更新成功", "GuestBook.aspx");
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal; null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
