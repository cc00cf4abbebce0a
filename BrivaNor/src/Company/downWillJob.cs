/*
 * Lists, one page at a time, the qyDownWillJob records for the company named in the qyUser cookie,
 * and works out how many it has left. Paginator supplies the rows for the page and the total
 * record count. That count is taken as the number used and subtracted from the baoTime figure in
 * Company_Login.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.SqlClient;
using ClassLibrary1;



namespace BrivaNor.Company
{
    public class downWillJob : Class1
    {
        public int downLookCount, downLook, sydownLook;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected Repeater RP1;
        protected HtmlGenericControl paging;
        protected ascx_PageFooter PageFooter1;

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();
            if (!IsPostBack)
            {

                int pageSize = 30, pageCount, recordCount;
                int page = Convert.ToInt32(Request.QueryString["ToPage"]);//读取传来的页数

                RP1.DataSource = Paginator.MyExecutePage("*", "qyDownWillJob", "qyname='" + SqlText(Request.Cookies["qyUser"]["name"]) + "'", "id", "id desc", page, pageSize, out recordCount, out pageCount);
                RP1.DataBind();
                paging.InnerHtml = Paginator.Pagination(page, pageCount, recordCount);

                DataTable dt = MyDataSet("select [baoTime] from [Company_Login] where qyname='" + SqlText(Request.Cookies["qyUser"]["name"]) + "'", "downCount").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // Example: a baoTime of 100 with 37 records gives sydownLook 63. With no
                    // Company_Login row, all three fields stay 0.
                    downLookCount = int.Parse(dt.Rows[0]["baoTime"].ToString());
                    downLook = recordCount;
                    sydownLook = downLookCount - downLook;
                }

            }
        }
    }
}
