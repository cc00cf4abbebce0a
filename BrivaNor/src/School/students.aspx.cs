/*
 * Lists students page by page for the school section. On the first request it reads an optional
 * page number from the query string and binds that page, thirty per page, to rp_students;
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
using BrivaNor.BLL.CommonFunction;
using BrivaNor.UC.Common;
using BrivaNor.UC.Account;

namespace BrivaNor.School
{
    public partial class Students : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav2.CurrentNavItem = NavItem.School;
            if (!this.Page.IsPostBack)
            {
                BindStudents();
            }
        }

        /// <summary>
        /// 动态绑定学生列表数据
        /// </summary>
        private void BindStudents()
        {
            int intRecordCount = 0, intPageCount = 0;
            int? page = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize = 30;
            // The first argument is the empty string, where the school and student pages pass a
            // school key. A null page falls back to page 1; for example, ?page=4 requests the
            // fourth block of 30.
            DataTable dt = BLL.School.Student.List("", page.HasValue?page.Value:1, pageSize, ref intRecordCount, ref intPageCount);
            rp_students.DataSource = dt;
            rp_students.DataBind();
        }
    }
}
