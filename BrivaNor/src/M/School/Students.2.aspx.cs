/*
 * Lists students from all schools on the mobile site, 30 per page. On first load the page number
 * is taken from the page query parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M.School
{
    public partial class Students : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack) {
                BindStudents();
            }
        }

        private void BindStudents()
        {
            int PageCount = 0, Counter = 0;
            int? PageIndex = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int PageSize = 30;
            // The empty filter covers every school, and a missing page parameter means page 1. The
            // PageCount and Counter outputs are not used.
            DataTable dt = BLL.School.Student.List("", PageIndex.HasValue ? PageIndex.Value : 1, PageSize, ref PageCount, ref Counter);
            rp_students.DataSource = dt;
            rp_students.DataBind();
        }
    }
}
