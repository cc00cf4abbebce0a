/*
 * Public page showing one school message, picked by the id query value, along with its school's
 * details, message list and graduate list. Page_Load reads the id only on first load and redirects
 * to the school home page on any postback. BindNewsDetails loads the message row, takes its slname
 * column as the school key and passes that key to the school, message and graduate binders. A
 * missing message or school also redirects home. NewsTitle and SchoolName are public fields filled
 * during binding.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace BrivaNor.School
{
    public partial class Message : System.Web.UI.Page
    {
        public string NewsTitle = "";
        public string SchoolName = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav2.CurrentNavItem = UC.Common.NavItem.School;

            if (!Page.IsPostBack)
            {             
                // When this returns null, nothing is bound and no redirect happens.
                int? NewsID = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("id", Request, Server);
                if (NewsID != null)
                {
                    BindNewsDetails(NewsID.Value);
                }
            }
            else
            {
                //否则重新定向返回主页
                   Response.Redirect("~/school/");
            }
        }


        /// <summary>
        /// 绑定新闻详细
        /// </summary>
        /// <param name="NewsID">新闻编号</param>
        private void BindNewsDetails(int NewsID)
        {

            
            DataRow dr = BLL.School.Message.Get(NewsID);
            if (dr != null)
            {
                // This slname value is the key for every later lookup, including
                // Basemeans.Details.
                string SchoolPName = dr["slname"].ToString();
                //填充学校详细
                BindSchoolDetails(SchoolPName);

                //绑定新闻
                BindNews(SchoolPName);

                //绑定毕业生
                BindStudents(SchoolPName);

                NewsTitle = dr["sl_title"].ToString();
                l_NewsContent.Text = dr["sl_Content"].ToString();

                l_date.Text = dr["sl_time"].ToString();
                
            }
            else
            {
                //否则重新定向返回主页
                Response.Redirect("~/school/");
            }
        }

        #region 绑定学校详细

        private void BindSchoolDetails(string SchoolPName)
        {
            DataTable SchoolDT = BLL.School.Basemeans.Details(SchoolPName);
            // An empty table means no school matches the key; Response.Redirect then ends the
            // response, so the caller's remaining steps do not run.
            if (SchoolDT.Rows.Count > 0)
            {
                SchoolName = SchoolDT.Rows[0]["slname"].ToString();

                //学校名
                l_SchoolName2.Text = SchoolName;
                // Any vipIsPast value other than the exact approved text, including an empty one,
                // selects the unverified badge and its warning tooltip.
                if (SchoolDT.Rows[0]["vipIsPast"].ToString() != "通过审核")
                {
                    img_v_logo.ImageUrl = "~/content/images/qyrz_pic2.gif";
                    img_v_logo.ToolTip = "未通过认证的企业，请谨慎考虑，防止被骗";
                }
                else
                {
                    img_v_logo.ImageUrl = "~/content/images/qyrz_pic1.gif";
                    img_v_logo.ToolTip = "通过认证的企业，请放心";
                }
                string slimg = SchoolDT.Rows[0]["slimg"].ToString();

                //绑定新闻
                BindNews(SchoolPName);
                BindStudents(SchoolPName);
            }
            else
            {
                //否则重新定向返回主页
                Response.Redirect("~/school/");
            }
        }
        #endregion

        #region 绑定新闻
        private void BindNews(string pname)
        {
            int totalcount = 0;
            int totalPage = 0;
            // Binds only the first page of this school's messages, up to 50 rows.
            int pageIndex = 1;
            int pagesize = 50;
            DataTable dt = BLL.School.Message.List(pname, pageIndex, pagesize, ref totalcount, ref totalPage);
            school_message.DataSource = dt;
            school_message.DataBind();

        }
        #endregion

        #region 绑定学校毕业生
        /// <summary>
        /// 绑定学校毕业生
        /// </summary>
        /// <param name="pname"></param>
        private void BindStudents(string pname)
        {
            int totalcount = 0;
            int totalPage = 0;
            // Binds only the first page of this school's graduates, up to 10 rows.
            int pageIndex = 1;
            int pagesize = 10;
            DataTable dt = BLL.School.Student.List(pname, pageIndex, pagesize, ref totalcount, ref totalPage);
            rp_students.DataSource = dt;
            rp_students.DataBind();
        }
        #endregion
    }
}
