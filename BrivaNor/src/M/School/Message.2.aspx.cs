/*
 * Shows one school message on the mobile site, picked by the id query parameter, along with its
 * school's badge, message list and students. On first load BindNewsDetails reads the message row.
 * It then passes the row's slname value as the school key to BindSchoolDetails, BindNews and
 * BindStudents, and fills in the title, content and date. A missing message redirects to
 * ~/m/school/, and a school key with no matching school redirects to ~/school/. SchoolName and
 * NewsTitle are public fields so the markup can render them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace BrivaNor.M.School
{
    public partial class Message : Class1
    {

        /// <summary>
        /// 学校名称
        /// </summary>
        public string SchoolName = "";

        public string upNews = "";

        public string NextNews = "";

        public string NewsTitle = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack) {
                // Without an id parameter nothing is bound and the page renders with empty
                // controls.
                int? newsid = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("id", Request, Server);
                if (newsid.HasValue) {
                    BindNewsDetails(newsid.Value);
                }
             
            }
        }


        private void BindNewsDetails(int NewsID) {
            DataRow dr = BrivaNor.BLL.School.Message.Get(NewsID);

            if (dr != null) {

                // The message row's slname value is used as the school key by the three lookups
                // below.
                string pname = dr["slname"].ToString();
            
                //加载学校基地
                BindSchoolDetails(pname);

                //加载新闻
                BindNews(pname);

                //学校学生
                BindStudents(pname);


                this.NewsTitle = dr["sl_title"].ToString();
                // The content is assigned without HTML encoding, so any markup stored in
                // sl_Content renders as HTML.
                l_NewsContent.Text = dr["sl_Content"].ToString();

                // Convert.ToDateTime throws if sl_time is DBNull. Otherwise only the date part is
                // shown, in yyyy-MM-dd form.
                l_date.Text = Convert.ToDateTime(dr["sl_time"]).ToString("yyyy-MM-dd");
            }
            else {
                // Response.Redirect ends the current response by default, so nothing after it
                // runs.
                Response.Redirect("~/m/school/");  
            }
        
        }

        /// <summary>
        /// 绑定学校详情
        /// </summary>
        private void BindSchoolDetails(string SchoolPName) {
            DataTable dr = BrivaNor.BLL.School.Basemeans.Details(SchoolPName);

            if (dr.Rows.Count > 0) {
                SchoolName = dr.Rows[0]["slname"].ToString();

                // Any value other than the exact approved text, including an empty one, shows the
                // unverified badge and the warning tooltip.
                if (dr.Rows[0]["vipIsPast"].ToString() != "通过审核") {
                    img_v_logo.ImageUrl = "~/content/images/qyrz_pic2.gif";
                    img_v_logo.ToolTip = "未通过认证的企业，请谨慎考虑，防止被骗";
                }
                else {
                    img_v_logo.ImageUrl = "~/content/images/qyrz_pic1.gif";
                    img_v_logo.ToolTip = "通过认证的企业，请放心";
                }
                string logo = dr.Rows[0]["slimg"].ToString();


                BindNews(SchoolPName);

                BindStudents(SchoolPName);



            }
            else {
                Response.Redirect("~/school/");  
            }
        }

        /// <summary>
        /// 绑定学校新闻
        /// </summary>
        private void BindNews(string pname) {
            int PageCount = 0, Counter = 0;
            int PageIndex =  1;
            int PageSize = 50;
            // Only the first 50 messages for this school are listed, because the page index is
            // fixed at 1.
            DataTable dt = BLL.School.Message.List(pname, PageIndex, PageSize, ref PageCount, ref Counter);
            school_message.DataSource = dt;
            school_message.DataBind();
        }

        /// <summary>
        /// 绑定学生
        /// </summary>
        private void BindStudents(string pname) {
            int PageCount = 0, Counter = 0;
            int PageIndex = 1;
            int PageSize = 10;
            // Only the first 10 students of this school are shown.
            DataTable dt = BLL.School.Student.List(pname, PageIndex, PageSize, ref PageCount, ref Counter);
            rp_students.DataSource = dt;
            rp_students.DataBind(); 
        }

    }
}
