/*
 * Public page for one school message, shown with the posting school's details, message list and
 * graduates. Page_Load sets the nav highlight and, on the first request, binds the message whose
 * id comes from UrlParam. Any postback redirects to ~/school/. BindNewsDetails finds the school
 * through the message's slname and fills the title, content and date. A missing message or school
 * redirects to ~/school/.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.School;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.School
{
    public class Message : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected System.Web.UI.WebControls.Label l_SchoolName2;
        protected System.Web.UI.WebControls.Image img_v_logo;
        protected System.Web.UI.WebControls.Repeater rp_students;
        protected System.Web.UI.WebControls.Repeater school_message;
        protected System.Web.UI.WebControls.Label l_date;
        protected System.Web.UI.WebControls.Label l_NewsContent;

        // ==============================================页面属性 开始==============================
        public string NewsTitle = "";
        /// <summary>
        /// Public fields filled during binding for use by the page markup.
        /// </summary>
        public string SchoolName = "";
        // ==============================================页面属性 结束==============================
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav2.CurrentNavItem = BrivaNor.UC.Common.NavItem.School;
            if (!this.Page.IsPostBack)
            {
                // Returns int?; when it is null nothing is bound and the fields keep their empty
                // defaults.
                int? id = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("id", Request, Server);
                if (id != null)
                {
                    BindNewsDetails(id.Value);
                }
            }
            else
            {
                // Any postback leaves the page instead of rebinding it.
                Response.Redirect("~/school/");
            }
        }

        /// <summary>
        /// 绑定院校资讯
        /// </summary>
        private void BindNewsDetails(int NewsID)
        {
            // Looked up by id alone, so any school's message can be shown.
            DataRow dr = BrivaNor.BLL.School.Message.Get(NewsID);
            if (dr != null)
            {
                // The message's slname links it to its school, and all three bindings are keyed by
                // it.
                string SchoolPName = dr["slname"].ToString();
                BindSchoolDetails(SchoolPName);
                BindNews(SchoolPName);
                BindStudents(SchoolPName);
                NewsTitle = dr["sl_title"].ToString();
                l_NewsContent.Text = dr["sl_Content"].ToString();
                l_date.Text = dr["sl_time"].ToString();
            }
            else
            {
                // Redirect ends the response, so the title and content are never set in this case.
                Response.Redirect("~/school/");
            }
        }
        /// <summary>
        /// 绑定院校资料
        /// </summary>
        private void BindSchoolDetails(string SchoolPName)
        {
            DataTable dt = BrivaNor.BLL.School.Basemeans.Details(SchoolPName);
            if (dt.Rows.Count > 0)
            {
                SchoolName = dt.Rows[0]["slname"].ToString();
                l_SchoolName2.Text = SchoolName;

                // Only the exact "通过审核" status selects the verified badge; any other value shows
                // the unverified badge and its warning tooltip.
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

                string Logo = dt.Rows[0]["slimg"].ToString();

                BindNews(SchoolPName);
                BindStudents(SchoolPName);
            }
            else
            {
                // A message whose school has no details row also sends the visitor back to
                // ~/school/.
                Response.Redirect("~/school/");
            }

        }

  

        /// <summary>
        /// 绑定院校资讯
        /// </summary>
        private void BindNews(string pname)
        {
            int totalCount = 0;
            int pageCount = 0;
            int pageIndex = 1;
            // Only the first page is fetched, holding up to 50 messages.
            int pageSize = 50;
            DataTable dt = BrivaNor.BLL.School.Message.List(pname, pageIndex, pageSize, out totalCount, out pageCount);
            school_message.DataSource = dt;
            school_message.DataBind();
        }
        /// <summary>
        /// 绑定毕业生名单
        /// </summary>
        private void BindStudents(string pname)
        {
            int totalCount = 0;
            int pageCount = 0;
            int pageIndex = 1;
            // Only the first 10 graduate records are shown.
            int pageSize = 10;
            DataTable dt = BrivaNor.BLL.School.Student.List(pname, pageIndex, pageSize, out totalCount, out pageCount);
            rp_students.DataSource = dt;
            rp_students.DataBind();
        }
    }
}
