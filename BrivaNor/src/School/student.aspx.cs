/*
 * Shows one student's details together with data about the school the student belongs to. On the
 * first request the id query parameter selects a student row. Its slname value is used as the
 * school key to load the school badge, the school's messages and its student list, and then the
 * student's own fields fill the labels. A postback, a null student row or an unknown school
 * redirects to the school list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.DAL.Basic;
using BrivaNor.UC.Common;
using BrivaNor.UC.Account;

namespace BrivaNor.School
{
    public partial class Student : System.Web.UI.Page
    {
        /// <summary>
        /// Name of the student's school, set in BindSchoolDetails; it stays empty until then.
        /// </summary>
        public string SchoolName = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav2.CurrentNavItem = NavItem.School;
            if (!this.Page.IsPostBack)
            {
                int? studentID = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("id", Request, Server);
                if (studentID.HasValue)
                {
                    BindStudentDetails(studentID.Value);
                }
            }
            else
            {
                // Every postback goes back to the school list.
                Response.Redirect("~/school/");
            }
        }
        private void BindStudentDetails(int StudentID)
        {
            // A null row takes the redirect branch below.
            DataRow dr_details = BLL.School.Student.Get(StudentID);
            if (dr_details != null)
            {
                // The student's slname column is the school key passed to every school lookup
                // below, in the same role as pname on the school page.
                string pname = dr_details["slname"].ToString(); 
                // This runs first. If the school is missing it redirects, and because Redirect
                // ends the response, the student labels below are never filled.
                BindSchoolDetails(pname);
                BindNews(pname);
                BindStudents(pname);
                l_name.Text = dr_details["name"].ToString();
                l_sex.Text = dr_details["sex"].ToString();
                // Keeps only the text before the first space, so a value of the form "date time"
                // keeps just "date"; a value with no space is kept whole.
                birthday.Text = dr_details["birthday"].ToString().Split(' ')[0];
                bytime.Text = dr_details["bytime"].ToString().Split(' ')[0];
                l_huji.Text = dr_details["huji"].ToString();
                l_zy.Text = dr_details["zy"].ToString();
                xlText.Text = dr_details["xl"].ToString();
                l_money.Text = dr_details["money"].ToString();
                l_lxdh.Text = dr_details["lxdh"].ToString();
                l_email.Text = dr_details["email"].ToString();
                l_address.Text = dr_details["dizhi"].ToString();
                l_City.Text = dr_details["workfromText"].ToString();
                l_Post.Text = dr_details["workText"].ToString();
                // The four multi-line fields are encoded first and then have CRLF turned into
                // <br>, so line breaks show while typed markup stays escaped; the single-line
                // fields above go into the labels as stored.
                zycjText.Text = Server.HtmlEncode(dr_details["zxcj"].ToString()).Replace("\r\n", "<br>");
                sxqkText.Text = Server.HtmlEncode(dr_details["sxqk"].ToString()).Replace("\r\n", "<br>");
                zsText.Text = Server.HtmlEncode(dr_details["zhengshu"].ToString()).Replace("\r\n", "<br>");
                xypyText.Text = Server.HtmlEncode(dr_details["xxpy"].ToString()).Replace("\r\n", "<br>");
            }
            else
            {
                Response.Redirect("~/school/");
            } 
        }
        private void BindSchoolDetails(string SchoolPName)
        {
            // Looks the school up by its key string with Details, where the school page uses
            // GetBySchoolID with a numeric id.
            DataTable dt_school_details = BrivaNor.BLL.School.Basemeans.Details(SchoolPName);
            if (dt_school_details.Rows.Count > 0)
            {
                SchoolName = dt_school_details.Rows[0]["slname"].ToString();
                l_SchoolName2.Text = SchoolName;
                // Any status other than the approved text, including an empty one, gets the
                // uncertified badge and warning tooltip.
                if (dt_school_details.Rows[0]["vipIsPast"].ToString() != "通过审核")
                {
                    img_v_logo.ImageUrl = "~/content/images/qyrz_pic2.gif";
                    img_v_logo.ToolTip = "未通过认证的企业，请谨慎考虑，防止被骗";
                }
                else
                {
                    img_v_logo.ImageUrl = "~/content/images/qyrz_pic1.gif";
                    img_v_logo.ToolTip = "通过认证的企业，请放心";
                }
                string slimg = dt_school_details.Rows[0]["slimg"].ToString();

                BindNews(SchoolPName);
                BindStudents(SchoolPName);
            }
            else
            {
                Response.Redirect("~/school/");
            }
        }

        /// <summary>
        /// 动态绑定消息数据
        /// </summary>
        private void BindNews(string SchoolPName)
        {
            int intRecordCount = 0, intPageCount = 0;
            int page = 1;
            int pageSize = 50;
            // The first page only: 50 messages for this school key.
            DataTable dt = BLL.School.Message.List(SchoolPName, page, pageSize, ref intRecordCount, ref intPageCount);
            school_message.DataSource = dt;
            school_message.DataBind();

        }
        /// <summary>
        /// 动态绑定列表数据
        /// </summary>
        private void BindStudents(string SchoolPName)
        {
            int intRecordCount = 0, intPageCount = 0;
            int page = 1;
            int pageSize = 10;
            // The first page only: 10 students of this school key.
            DataTable dt = BLL.School.Student.List(SchoolPName, page, pageSize, ref intRecordCount, ref intPageCount);
            rp_students.DataSource = dt;
            rp_students.DataBind();
        }
    }
}
