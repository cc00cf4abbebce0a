/*
 * Builds the mobile school home page on first load. It binds the 20 newest school messages, the 12
 * newest school records whose imgIsPast column equals a fixed text value, and one page of students
 * chosen by the page query parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace BrivaNor.M.School
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack) {
                BindNews();
                rp_logos.DataSource = DAL.Basic.DbHelper.ExecuteTable("select top 12 * from School_Basemeans where imgIsPast='通过图片招聘' order by id desc");
                rp_logos.DataBind();

                BindStudents();
            
            }
        }

        private void BindStudents()
        {
            int PageCount = 0, Counter = 0;
            // A missing page parameter comes back as null and falls back to page 1 below.
            int? PageIndex = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int PageSize = 10;
            // The empty filter lists students of all schools, 10 per page. PageCount and Counter
            // are filled by reference but not read here.
            DataTable dt = BLL.School.Student.List("",PageIndex.HasValue ? PageIndex.Value : 1, PageSize, ref PageCount, ref Counter);
            rp_students.DataSource = dt;
            rp_students.DataBind();
        }

        /// <summary>
        /// Item templates call this during data binding, because Eval only works on the item being
        /// bound. An empty slimg value falls back to nologo.gif.
        /// </summary>
        public string logo()
        {
            string logo = Eval("slimg").ToString();
            if (string.IsNullOrEmpty(logo)) {
                return "nologo.gif";
            }
            return logo;
        }

        private void BindNews() {
            rp_news.DataSource = DAL.Basic.DbHelper.ExecuteTable("select top 20 * from School_Message order by id desc");
            rp_news.DataBind();
        }

    }
}
