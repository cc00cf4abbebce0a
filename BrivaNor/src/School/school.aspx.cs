/*
 * Shows one school's profile, chosen by the id query parameter on the first request. It loads the
 * school row, sets the certification badge, binds that school's messages and students through the
 * row's pname, and fills the profile labels with HTML-encoded values. A postback, or an id with no
 * matching row, sends the browser back to the school list. A request without an id fills nothing.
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
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.UC.Common;
using BrivaNor.UC.Account;

namespace BrivaNor.School
{
    public partial class School : System.Web.UI.Page
    {
        /// <summary>
        /// Set from slname once the row loads; it is public, so the page's markup can reach it, and
        /// it stays empty when no id was given.
        /// </summary>
        public string SchoolName = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav2.CurrentNavItem = BrivaNor.UC.Common.NavItem.School;
            if (!this.Page.IsPostBack)
            {
                int? id=BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("id",Request, Server);
                if (id.HasValue)
                {
                    BindSchoolDetails(id.Value);
                }
            }
            else
            {
                // Any postback leaves the page for the school list, so the detail view is only
                // built on a first request.
                Response.Redirect("~/school/");
            }

        }
        private void BindSchoolDetails(int SchoolID)
        {
            // When several rows come back, only the first one is used.
            DataTable dt_school_details = BrivaNor.BLL.School.Basemeans.GetBySchoolID(SchoolID);
            if (dt_school_details.Rows.Count > 0)
            {
                SchoolName = dt_school_details.Rows[0]["slname"].ToString();
                l_SchoolName2.Text = SchoolName;
                // Any status text other than the approved value, including an empty one from a
                // null column, gets the uncertified badge and warning tooltip.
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
                string pname = dt_school_details.Rows[0]["pname"].ToString();

                // pname, not the numeric id, is the key for the message and student lists.
                BindNews(pname);
                BindStudents(pname);

                DataRow dr_details = dt_school_details.Rows[0];
                // Values are HTML-encoded before they go into the labels, because a Label writes
                // its Text without encoding.
                l_SchoolName.Text = Server.HtmlEncode(dr_details["slname"].ToString());
                l_SchoolType.Text = Server.HtmlEncode(dr_details["slclass"].ToString());
                l_SchoolSize.Text = Server.HtmlEncode(dr_details["slnum"].ToString());
                // Expects slcltime to hold a date value; it is shown as yyyy-MM-dd with the time
                // dropped.
                l_StartDate.Text = Convert.ToDateTime(dr_details["slcltime"]).ToString("yyyy-MM-dd");
                // Encoding runs before the line-break swap, so the inserted <br> tags survive
                // while typed markup stays escaped. For example, a<b> followed by CRLF and c
                // becomes a&lt;b&gt;<br>c.
                l_desp.Text = Server.HtmlEncode(dr_details["sljj"].ToString()).Replace("\r\n", "<br>");

                l_contact_person.Text = Server.HtmlEncode(dr_details["sllxr"].ToString());
                l_contact_tel.Text = Server.HtmlEncode(dr_details["sldh"].ToString());
                l_email.Text = Server.HtmlEncode(dr_details["slemail"].ToString());
                l_address.Text = Server.HtmlEncode(dr_details["slwhere"].ToString());
                l_City.Text = Server.HtmlEncode(dr_details["slfromName"].ToString());
            }
            else
            {
                // Redirect ends the response, so an unknown id never renders an empty profile.
                Response.Redirect("~/school/");
            }
        }

        /// <summary>
        /// 动态绑定消息数据
        /// </summary>
        private void BindNews(string pname)
        {
            int intRecordCount = 0, intPageCount = 0;
            int page = 1;
            int pageSize = 50;
            // Always the first page: 50 messages for this pname.
            DataTable dt = BLL.School.Message.List(pname,page, pageSize, ref intRecordCount, ref intPageCount);
            school_message.DataSource = dt;
            school_message.DataBind();

        }

        private void BindStudents(string pname)
        {
            int intRecordCount = 0, intPageCount = 0;
            int page = 1;
            int pageSize = 10;
            // The first page of 10 students for the same pname.
            DataTable dt = BLL.School.Student.List(pname, page, pageSize, ref intRecordCount, ref intPageCount);
            rp_students.DataSource = dt;
            rp_students.DataBind();
        }
    }
}
