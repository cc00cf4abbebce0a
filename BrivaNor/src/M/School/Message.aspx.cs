/*
 * Shows one school message on the mobile site, picked by the id query parameter on the first GET.
 * The message row supplies a school name, and that name drives the verification badge, the first
 * 50 messages and the first 10 students of that school. A missing id leaves the page unbound. An
 * unknown message or school redirects to a list page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.School;

namespace BrivaNor.M.School
{
    public class Message : Class1
    {
        protected System.Web.UI.WebControls.Image img_v_logo;
        protected Label l_NewsContent;
        protected Label l_date;
        protected Repeater school_message;
        protected Repeater rp_students;

        /// <summary>
        /// These stay empty strings when binding never runs, for example when the id parameter is
        /// absent. SchoolName and NewsTitle are filled during binding.
        /// </summary>
        public string SchoolName = "";
        public string upNews = "";
        public string NextNews = "";
        public string NewsTitle = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // When the helper yields no value, nothing is bound and no redirect happens.
                int? NewsID = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("id", Request, Server);
                if (NewsID.HasValue)
                {
                    BindNewsDetails(NewsID.Value);
                }
            }
        }
        private void BindNewsDetails(int NewsID)
        {
            // Get returns a row-like object or null. Null sends the visitor back to the mobile
            // school list.
            var dt = BrivaNor.BLL.School.Message.Get(NewsID);
            if (dt != null)
            {
                string SchoolPName = dt["slname"].ToString();
                // BindSchoolDetails runs first. If the school is unknown, its one-argument
                // Response.Redirect ends the response, so the message title, content and date
                // below are never set.
                BindSchoolDetails(SchoolPName);
                BindNews(SchoolPName);
                BindStudents(SchoolPName);
                NewsTitle = dt["sl_title"].ToString();
                l_NewsContent.Text = dt["sl_Content"].ToString();
                // sl_time must convert to DateTime, and only its date part is shown, as
                // yyyy-MM-dd.
                l_date.Text = Convert.ToDateTime(dt["sl_time"]).ToString("yyyy-MM-dd"); 
            }
            else
            {
                Response.Redirect("~/m/school/");
            }
        }

        /// <summary>
        /// The school is looked up by name, and only the first row is read. An unknown name
        /// redirects instead.
        /// </summary>
        private void BindSchoolDetails(string SchoolPName)
        {
            var dt = BrivaNor.BLL.School.Basemeans.Details(SchoolPName);
            if (dt.Rows.Count > 0)
            {
                SchoolName = dt.Rows[0]["slname"].ToString();
                // Any vipIsPast value other than exactly 通过审核, an empty one included, gets
                // qyrz_pic2.gif with the caution tooltip. Only an exact match gets qyrz_pic1.gif.
                if (dt.Rows[0]["vipIsPast"].ToString() != "通过审核")
                {
                    img_v_logo.ImageUrl = "~/content/images/qyrz_pic2.gif";
                    img_v_logo.ToolTip = "未通过认证的企业，请谨慎考虑，防止被骗";
                }
                else
                {
                    img_v_logo.ImageUrl = "~/content/images/qyrz_pic1.gif";
                    img_v_logo.ToolTip = "通过认证的企业，请放心";
                }


                string slimg = dt.Rows[0]["slimg"].ToString();

                BindNews(SchoolPName);
                BindStudents(SchoolPName);

            }
            else
            {
                // Unlike the missing-message case, an unknown school sends the visitor to
                // ~/school/ rather than ~/m/school/.
                Response.Redirect("~/school/");
            }
        }

        /// <summary>
        /// Always page 1 with up to 50 messages for the named school. List fills the two counts by
        /// reference.
        /// </summary>
        private void BindNews(string pname)
        {
            int RecordCount = 0;
            int PageCount = 0;
            int PageNo = 1;
            int PageSize = 50;
            var dt = BrivaNor.BLL.School.Message.List(pname, PageNo, PageSize, ref RecordCount, ref PageCount);
            school_message.DataSource = dt;
            school_message.DataBind();
        }

        /// <summary>
        /// Always page 1 with up to 10 students for the named school.
        /// </summary>
        private void BindStudents(string pname)
        {
            int RecordCount = 0;
            int PageCount = 0;
            int PageNo = 1;
            var PageSize = 10;
            var dt = BrivaNor.BLL.School.Student.List(pname, PageNo, PageSize, ref RecordCount, ref PageCount);
            rp_students.DataSource = dt;
            rp_students.DataBind();
        }

    }
}
