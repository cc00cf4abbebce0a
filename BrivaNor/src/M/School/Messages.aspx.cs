/*
 * Lists school messages on the mobile site, 50 per page, on the first GET only. The page query
 * parameter selects the page, and an empty school name is passed to Message.List.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace BrivaNor.M.School
{
    public class Messages : System.Web.UI.Page
    {
        protected Repeater rp_news;
        protected BrivaNor.BLL.Ctrls.MobilePager Pager1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindNews();
            }
        }
        private void BindNews()
        {
            int RecordCount = 0;
            int PageCount = 0;
            // When the helper yields no page value, page 1 is requested. List fills RecordCount
            // and PageCount by reference.
            int? PageNo = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            var PageSize = 50;
            var dt = BrivaNor.BLL.School.Message.List("", PageNo.HasValue ? PageNo.Value : 1, PageSize, ref RecordCount, ref PageCount);

            rp_news.DataSource = dt;
            rp_news.DataBind();
        }
    }
}
