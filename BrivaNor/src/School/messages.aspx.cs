/*
 * Shows the school message list page by page. On the first request it reads an optional page
 * number from the query string and binds that page of messages, fifty per page, to rp_news;
 * postbacks skip the query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Ctrls;
using BrivaNor.UC.Common;
using BrivaNor.UC.Account;
namespace BrivaNor.School
{
    public partial class Messages : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav2.CurrentNavItem = NavItem.School;
            if (!this.Page.IsPostBack)
            {
                BindSchools();
            }
        }

        /// <summary>
        /// 动态绑定消息数据
        /// </summary>
        private void BindSchools()
        {
            int intRecordCount = 0, intPageCount = 0;
            int? page = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize = 50;
            // The first argument is the empty string, where the school detail page passes a
            // school's pname. A null page falls back to page 1; for example, ?page=2 asks for the
            // second block of 50.
            DataTable dt = BLL.School.Message.List("", page.HasValue?page.Value:1, pageSize, ref intRecordCount, ref intPageCount);
            rp_news.DataSource = dt;
            rp_news.DataBind();


        

        }
    }
}
