/*
 * Lists schools on the mobile site, 20 per page. The page number is read from the page query
 * parameter, and binding happens on first load only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M.School
{
    public partial class Schools : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack) {
                BindSchools();
            }
        }


        /// <summary>
        /// 绑定学校信息
        /// </summary>
        private void BindSchools()
        {
            int PageCount = 0, Counter = 0;
            int? PageIndex = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int PageSize= 20;
            // A missing page parameter means page 1. PageCount and Counter come back by reference
            // and are not used here.
            DataTable dt = BLL.School.Basemeans.List(PageIndex.HasValue ? PageIndex.Value : 1, PageSize, ref PageCount, ref Counter);
            rp_school.DataSource = dt;
            rp_school.DataBind(); 
        }

    }
}
