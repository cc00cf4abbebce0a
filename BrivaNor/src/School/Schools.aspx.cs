/*
 * Lists schools page by page for the school section. On the first request it reads an optional
 * page number from the query string, fetches one page of school records and binds it to the
 * repeater; postbacks skip the query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Model;
using BrivaNor.BLL;
using BrivaNor.DAL;
using BrivaNor.DAL.Basic;
using BrivaNor.UC.Common;
using BrivaNor.UC.Account;
using BrivaNor.BLL.Ctrls;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.School
{
    public partial class Schools : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav2.CurrentNavItem = NavItem.School;
            if (!this.Page.IsPostBack)
            {
                BindSchools();
            }
        }

        private void BindSchools()
        {
            int intRecordCount = 0, intPageCount = 0;
            int? page = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize = 20;
            // A null page parameter falls back to page 1. For example, ?page=3 with pageSize 20
            // asks List for the third block of 20 schools.
            DataTable dt = BLL.School.Basemeans.List(page.HasValue?page.Value:1, pageSize, ref intRecordCount, ref intPageCount);
            rp_Posts.DataSource = dt;
            rp_Posts.DataBind();
        }
    }
}
