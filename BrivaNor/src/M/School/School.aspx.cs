/*
 * Shows one school's profile on the mobile site, picked by the id query parameter. On the first
 * GET the school's first row fills the labels and the verification badge. Its pname column then
 * selects the first 50 messages and the first 10 students of that school. Any postback is
 * redirected to the mobile school list, and so is an id that matches no school. A missing id
 * leaves the page unbound.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.School;

namespace BrivaNor.M.School
{
    public class School : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Image img_v_logo;
        protected Label l_SchoolName;
        protected Label l_SchoolType;
        protected Label l_SchoolSize;
        protected Label l_StartDate;
        protected Label l_City;
        protected Label l_desp;
        protected Label l_contact_person;
        protected Label l_contact_tel;
        protected Label l_email;
        protected Label l_address;
        protected Label Label6;
        protected Repeater rp_school;
        protected Repeater school_message;
        protected Repeater rp_students;

        public string SchoolName = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int? SchoolID = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("id", Request, Server);
                if (SchoolID.HasValue)
                {
                    BindSchoolDetails(SchoolID.Value);
                }
            }else{
                // Every postback from this page redirects, so posted data is never processed here.
                Response.Redirect("~/m/school/");
            }
        }
        private void BindSchoolDetails(int SchoolID)
        {
            // GetBySchoolID returns a table, and only its first row is used.
            var dt = BrivaNor.BLL.School.Basemeans.GetBySchoolID(SchoolID);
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
                // Messages and students are fetched by this pname column, not by slname or the
                // numeric id.
                string sclname = dt.Rows[0]["pname"].ToString();
                var r = dt.Rows[0];
                // Each text field is HTML-encoded before it goes into a Label, because a Label
                // writes its Text out as markup without encoding it.
                l_SchoolName.Text = HttpUtility.HtmlEncode(r["slname"].ToString());
                l_SchoolType.Text = HttpUtility.HtmlEncode(r["slclass"].ToString());
                l_SchoolSize.Text = HttpUtility.HtmlEncode(r["slnum"].ToString());
                // slcltime must convert to DateTime, and only its date part is shown, as
                // yyyy-MM-dd.
                l_StartDate.Text = Convert.ToDateTime(r["slcltime"]).ToString("yyyy-MM-dd");
                // Encoding runs before the replace, so the only tags in the result are the
                // inserted breaks. For example, "a<b\r\nc" becomes "a&lt;b<br>c". A lone \n is
                // left unchanged.
                l_desp.Text = HttpUtility.HtmlEncode(r["sljj"].ToString()).Replace("\r\n", "<br>");
                l_contact_person.Text = HttpUtility.HtmlEncode(r["sllxr"].ToString());
                l_contact_tel.Text = HttpUtility.HtmlEncode(r["sldh"].ToString());
                l_email.Text = HttpUtility.HtmlEncode(r["slemail"].ToString());
                l_address.Text = HttpUtility.HtmlEncode(r["slwhere"].ToString());
                l_City.Text = HttpUtility.HtmlEncode(r["slfromName"].ToString());
                BindNews(sclname);
                BindStudents(sclname);

            }
            else
            {
                Response.Redirect("~/m/school/");
            }
        }

        /// <summary>
        /// Always page 1 with up to 50 messages for the given pname.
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
        /// Always page 1 with up to 10 students for the given pname.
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
