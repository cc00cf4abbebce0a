/*
 * Lists schools on the mobile site, 20 per page, and binds them to rp_school on the first GET
 * only. The page query parameter selects the page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M.School
{
    public class Schools : System.Web.UI.Page
    {
        protected Repeater rp_school;
        protected BrivaNor.BLL.Ctrls.MobilePager Pager1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindSchools();
            }
        }
        private void BindSchools()
        {
            int RecordCount = 0;
            int PageCount = 0;
            // When the helper yields no page value, page 1 is requested. Basemeans.List also fills
            // RecordCount and PageCount by reference.
            int? PageNo = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            var PageSize = 20;
            var dt = BrivaNor.BLL.School.Basemeans.List(PageNo.HasValue ? PageNo.Value : 1, PageSize, ref RecordCount, ref PageCount);

            rp_school.DataSource = dt;
            rp_school.DataBind();
        }
    }
}
