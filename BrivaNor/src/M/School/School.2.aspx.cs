/*
 * Shows one school's profile on the mobile site, selected by the id query parameter. On first load
 * BindSchoolDetails fetches the school row by its numeric ID and sets the verification badge. It
 * binds the school's first 50 messages and first 10 students, keyed by the row's pname column, and
 * then fills in the profile labels. An unknown ID redirects to ~/m/school/, and so does any
 * postback.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.School;
using System.Data;

namespace BrivaNor.M.School
{
    public partial class School : System.Web.UI.Page
    {

        /// <summary>
        /// 学校名称
        /// </summary>
        public string SchoolName = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
               // Without an id parameter nothing is bound and the labels stay empty.
               int ? id = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("id", Request, Server);
               if (id.HasValue) {
                   BindSchoolDetails(id.Value);
               }

            }
            else {
                // A postback is not processed here; it sends the browser back to the school index.
                Response.Redirect("~/m/school/");
            }
        }


        /// <summary>
        /// 绑定学校详情
        /// </summary>
        private void BindSchoolDetails(int SchoolID) {
            DataTable dr = Basemeans.GetBySchoolID(SchoolID);

            if (dr.Rows.Count > 0) {
                SchoolName= dr.Rows[0]["slname"].ToString();

                // Only the exact approved text gets the verified badge. Anything else, including
                // empty, gets the warning badge.
                if (dr.Rows[0]["vipIsPast"].ToString() != "通过审核") {
                    img_v_logo.ImageUrl = "~/content/images/qyrz_pic2.gif";
                    img_v_logo.ToolTip = "未通过认证的企业，请谨慎考虑，防止被骗";
                }
                else {
                    img_v_logo.ImageUrl = "~/content/images/qyrz_pic1.gif";
                    img_v_logo.ToolTip = "通过认证的企业，请放心";
                }
                String logo = dr.Rows[0]["slimg"].ToString();
                // The message and student lists filter by pname, not by the numeric ID.
                string pname = dr.Rows[0]["pname"].ToString();

                BindNews(pname);

                BindStudents(pname);

                DataRow dr1 = dr.Rows[0];

                // Text fields are HTML-encoded before going into labels, so stored markup shows as
                // literal text.
                l_SchoolName.Text = HttpUtility.HtmlEncode(dr1["slname"].ToString());
                l_SchoolType.Text = HttpUtility.HtmlEncode(dr1["slclass"].ToString());
                l_SchoolSize.Text = HttpUtility.HtmlEncode(dr1["slnum"].ToString());
                // Convert.ToDateTime throws if slcltime is DBNull or cannot be parsed as a date.
                l_StartDate.Text = Convert.ToDateTime(dr1["slcltime"]).ToString("yyyy-MM-dd");
                // Encoding runs before the replacement, so the inserted br tags stay live markup
                // while the rest of the description is escaped. Only CRLF pairs are converted, and
                // a bare LF is left as is.
                l_desp.Text = HttpUtility.HtmlEncode(dr1["sljj"].ToString()).Replace("\r\n", "<br>");
                l_contact_person.Text = HttpUtility.HtmlEncode(dr1["sllxr"].ToString());
                l_contact_tel.Text = HttpUtility.HtmlEncode(dr1["sldh"].ToString());
                l_email.Text = HttpUtility.HtmlEncode(dr1["slemail"].ToString());
                l_address.Text = HttpUtility.HtmlEncode(dr1["slwhere"].ToString());
                l_City.Text= HttpUtility.HtmlEncode(dr1["slfromName"].ToString());
            }
            else {
                Response.Redirect("~/m/school/");  
            }
        }

        /// <summary>
        /// 绑定学校新闻
        /// </summary>
        private void BindNews(string pname)
        {
            int PageCount = 0, Counter = 0;
            int PageIndex = 1;
            int PageSize = 50;
            DataTable dt = BLL.School.Message.List(pname, PageIndex, PageSize, ref PageCount, ref Counter);
            school_message.DataSource = dt;
            school_message.DataBind();
        }

        /// <summary>
        /// 绑定学生
        /// </summary>
        private void BindStudents(string pname)
        {
            int PageCount = 0, Counter = 0;
            int PageIndex = 1;
            int PageSize = 10;
            DataTable dt = BLL.School.Student.List(pname, PageIndex, PageSize, ref PageCount, ref Counter);
            rp_students.DataSource = dt;
            rp_students.DataBind();
        }

    }
}
