/*
 * Lists school messages from all schools on the mobile site, 50 per page. On first load the page
 * number is read from the page query parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M.School
{
    public partial class Messages : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack) {
                BindNews();
            }
        }


        private void BindNews()
        {
            int PageCount = 0, Counter = 0;
            int? PageIndex = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request,Server);
            int PageSize = 50;
            // The empty filter covers every school, and a missing page parameter means page 1.
            // PageCount and Counter are returned by reference but not used.
            DataTable dt = BLL.School.Message.List("", PageIndex.HasValue ? PageIndex.Value : 1, PageSize, ref PageCount, ref Counter);
            rp_news.DataSource = dt;
            rp_news.DataBind();
        }
    }
}
