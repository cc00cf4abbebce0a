/*
 * Builds the mobile school home page on the first GET only, when three repeaters are bound: the 20
 * newest School_Message rows, up to 12 School_Basemeans logo rows, and one page of students.
 * logo() serves the repeater item templates, since it reads the current data item through Eval.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.DAL.Basic;

namespace BrivaNor.M.School
{
    public class Default : System.Web.UI.Page
    {
        protected Repeater rp_logos;
        protected Repeater rp_news;
        protected Repeater rp_students;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindNews();
                // Only rows whose imgIsPast equals the literal 通过图片招聘 qualify, and the highest ids
                // come first.
                rp_logos.DataSource = DbHelper.ExecuteTable("select top 12 * from School_Basemeans where imgIsPast='通过图片招聘' order by id desc");
                rp_logos.DataBind();
                BindStudents();
            }
        }
        private void BindStudents()
        {
            int RecordCount = 0;
            int PageCount = 0;
            // When the helper yields no page value, page 1 is used. Student.List gets an empty
            // school name and 10 rows per page, and fills the two counts by reference.
            int? PageNo = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);                
            var PageSize = 10;
            var dt = BrivaNor.BLL.School.Student.List("", PageNo.HasValue ? PageNo.Value : 1, PageSize, ref RecordCount, ref PageCount);

            rp_students.DataSource = dt;
            rp_students.DataBind();
        }


        /// <summary>
        /// Eval reads slimg from the item being bound, so this works only while a repeater template
        /// is data-binding. An empty value yields nologo.gif.
        /// </summary>
        public string logo()
        {
            string slimg = this.Eval("slimg").ToString();
            if (string.IsNullOrEmpty(slimg))
            {
                return "nologo.gif";
            }
            else
            {
                return slimg;
            }
        }


        private void BindNews()
        {
            rp_news.DataSource = DbHelper.ExecuteTable("select top 20 * from School_Message order by id desc");
            rp_news.DataBind();
        }
    }
}
