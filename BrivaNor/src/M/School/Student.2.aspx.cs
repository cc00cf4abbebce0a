/*
 * Shows one student's details on the mobile site, chosen by the id query parameter, alongside the
 * school's badge, that school's messages and its students. On first load BindStudentDetails reads
 * the student row and passes its slname value as the school key to BindSchoolDetails, BindNews and
 * BindStudents before filling in the labels. A missing student, a school key with no matching
 * school, or any postback redirects to ~/m/school/.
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
    public partial class Student : System.Web.UI.Page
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
                int? id = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("id", Request, Server);
                if (id.HasValue)
                {
                    BindStudentDetails(id.Value);
                }

            }
            else {
                // A postback is not handled; it is redirected to the school index.
                Response.Redirect("~/m/school/");  
            }
        }


        /// <summary>
        /// 绑定学生详情
        /// </summary>
        private void BindStudentDetails(int StudentID)
        {
            DataRow dr = BLL.School.Student.Get(StudentID);

            if (dr != null) {
                // The student row's slname value is the key used to look up the school, its
                // messages and its students.
                string SchoolPName = dr["slname"].ToString();


                //加载学校信息
                BindSchoolDetails(SchoolPName);

                //加载学校新闻
                BindNews(SchoolPName);

                BindStudents(SchoolPName);

                // These single-line fields are assigned without HTML encoding, unlike the
                // multi-line fields further down.
                l_name.Text = dr["name"].ToString();
                l_sex.Text = dr["sex"].ToString();
                // Only the text before the first space is kept, which is the date part when the
                // value prints as a date followed by a time. The exact form depends on the server
                // culture, and a DBNull value gives an empty string.
                birthday.Text = dr["birthday"].ToString().Split(' ')[0];
                bytime.Text = dr["bytime"].ToString().Split(' ')[0];
                l_huji.Text = dr["huji"].ToString();
                l_zy.Text = dr["zy"].ToString();
                xlText.Text = dr["xl"].ToString();
                l_money.Text = dr["money"].ToString();
                l_lxdh.Text = dr["lxdh"].ToString();
                l_email.Text = dr["email"].ToString();
                l_address.Text = dr["dizhi"].ToString();
                l_City.Text = dr["workfromText"].ToString();
                l_Post.Text = dr["workText"].ToString();
                // Encoding comes before the CRLF replacement, so only the inserted br tags act as
                // markup. The remaining text is escaped, and a bare LF is not converted.
                zycjText.Text = HttpUtility.HtmlEncode(dr["zxcj"].ToString()).Replace("\r\n", "<br>");
                sxqkText.Text = HttpUtility.HtmlEncode(dr["sxqk"].ToString()).Replace("\r\n", "<br>");
                zsText.Text = HttpUtility.HtmlEncode(dr["zhengshu"].ToString()).Replace("\r\n", "<br>");
                xypyText.Text = HttpUtility.HtmlEncode(dr["xxpy"].ToString()).Replace("\r\n", "<br>");
            }
            else {
                // An unknown student ID ends the response with a redirect to the school index.
                Response.Redirect("~/m/school/");   
            }

        }

        /// <summary>
        /// 绑定学校详情
        /// </summary>
        private void BindSchoolDetails(string SchoolPName)
        {
            DataTable dr = BrivaNor.BLL.School.Basemeans.Details(SchoolPName);

            if (dr.Rows.Count > 0)
            {
                SchoolName = dr.Rows[0]["slname"].ToString();

                // Any value other than the exact approved text selects the warning badge and
                // tooltip.
                if (dr.Rows[0]["vipIsPast"].ToString() != "通过审核")
                {
                    img_v_logo.ImageUrl = "~/content/images/qyrz_pic2.gif";
                    img_v_logo.ToolTip = "未通过认证的企业，请谨慎考虑，防止被骗";
                }
                else
                {
                    img_v_logo.ImageUrl = "~/content/images/qyrz_pic1.gif";
                    img_v_logo.ToolTip = "通过认证的企业，请放心";
                }
                String logo = dr.Rows[0]["slimg"].ToString();


                BindNews(SchoolPName);

                BindStudents(SchoolPName);

            }
            else
            {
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
            // Only the first 50 messages for the school are shown, because the page index is fixed
            // at 1.
            DataTable dt = BLL.School.Message.List(pname, PageIndex, PageSize, ref PageCount, ref Counter);
            rp_news.DataSource = dt;
            rp_news.DataBind();
        }

        /// <summary>
        /// 绑定学生
        /// </summary>
        private void BindStudents(string pname)
        {
            int PageCount = 0, Counter = 0;
            int PageIndex = 1;
            int PageSize = 10;
            // Only the first 10 students of the school are listed.
            DataTable dt = BLL.School.Student.List(pname, PageIndex, PageSize, ref PageCount, ref Counter);
            rp_students.DataSource = dt;
            rp_students.DataBind();
        }


    }


}
