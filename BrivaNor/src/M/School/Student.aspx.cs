/*
 * Shows a school student record on mobile for the 'id' parameter. On first load with an id,
 * BindStudentDetails loads the student, binds the owning school's header, news and students, then
 * fills the detail labels. A missing student or school redirects to the school index. Every
 * postback redirects there too, while a first load without an id binds nothing.
 */
using System;
namespace BrivaNor.M.School
{
    public partial class Student : System.Web.UI.Page
    {
        public string SchoolName = "";
        #region 页面事件
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // When this yields no value, nothing is bound and the page renders empty.
                int? StudentID = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("id", Request, Server);
                if (StudentID.HasValue)
                {
                    BindStudentDetails(StudentID.Value);
                    return;
                }
            }
            else
            {
                Response.Redirect("~/m/school/");
            }
        }
        #endregion

        #region Private 数据绑定
        private void BindStudentDetails(int StudentID)
        {
            //检测生源是否存在
            System.Data.DataRow studentdr = BLL.School.Student.Get(StudentID);
            if (studentdr != null)
            {
                //获取对应企业数据
                string PName = studentdr["slname"].ToString();        //生源用户名
                // BindSchoolDetails already binds news and students, so with a found school the
                // two calls below bind the same data again. A missing school redirects, which ends
                // the request before they run.
                BindSchoolDetails(PName);

                //绑定新闻
                BindNews(PName);

                //绑定学生
                BindStudents(PName);

                #region  生源数据绑定

                l_name.Text = studentdr["name"].ToString();
                l_sex.Text = studentdr["sex"].ToString();
                // Keeps the text before the first space, so 2001-05-03 0:00:00 becomes 2001-05-03;
                // the date format follows the server culture.
                birthday.Text = studentdr["birthday"].ToString().Split(new char[] { ' ' })[0];
                bytime.Text = studentdr["bytime"].ToString().Split(new char[] { ' ' })[0];
                l_huji.Text = studentdr["huji"].ToString();
                l_zy.Text = studentdr["zy"].ToString();
                xlText.Text = studentdr["xl"].ToString();
                l_money.Text = studentdr["money"].ToString();
                l_lxdh.Text = studentdr["lxdh"].ToString();
                l_email.Text = studentdr["email"].ToString();
                l_address.Text = studentdr["dizhi"].ToString();
                l_City.Text = studentdr["workfromText"].ToString();
                l_Post.Text = studentdr["workText"].ToString();
                // Encoding happens before line breaks become <br>, so only those inserted tags
                // reach the page as markup.
                zycjText.Text = Server.HtmlEncode(studentdr["zxcj"].ToString()).Replace("\r\n", "<br>");
                sxqkText.Text = Server.HtmlEncode(studentdr["sxqk"].ToString()).Replace("\r\n", "<br>");
                zsText.Text = Server.HtmlEncode(studentdr["zhengshu"].ToString()).Replace("\r\n", "<br>");
                xypyText.Text = Server.HtmlEncode(studentdr["xxpy"].ToString()).Replace("\r\n", "<br>");
                
                #endregion

                return;
            }
            else
            {
                Response.Redirect("~/m/school/");
            }
        }
        /// <summary>
        /// 绑定企业数据
        /// </summary>
        /// <param name="SchoolPName"></param>
        private void BindSchoolDetails(string SchoolPName)
        {
            System.Data.DataTable dt = BLL.School.Basemeans.Details(SchoolPName);
            if (dt.Rows.Count > 0)
            {
                //企业名称
                SchoolName = dt.Rows[0]["slname"].ToString();
                // Any value other than 通过审核, including empty, gets the unverified image and
                // warning tooltip.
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

                //获取logo
                string logoimg = dt.Rows[0]["slimg"].ToString();

                //绑定新闻
                BindNews(SchoolPName);

                //绑定学生
                BindStudents(SchoolPName);
                return;
            }
            else
            {
                Response.Redirect("~/m/school/");//跳转至生源首页
            }
        }
        /// <summary>
        /// 绑定新闻展示
        /// </summary>
        /// <param name="pname"></param>
        private void BindNews(string pname)
        {
            // Binds only the first page of up to 50 news rows.
            int pagesize;
            int totalRecords = 0;
            int resultPageIndex = 0;
            int CurrentPageIndex;
            CurrentPageIndex = 1;
            pagesize = 50;//只对搜索结果进行列表展示处理

            System.Data.DataTable dt;

                dt = BLL.School.Message.List(pname, CurrentPageIndex, pagesize, ref totalRecords, ref resultPageIndex);

            rp_news.DataSource = dt;
            rp_news.DataBind();
        }

        /// <summary>
        /// Binds only the first page of up to 10 students.
        /// </summary>
        private void BindStudents(string pname)
        {
            int pagesize;
            int totalRecords = 0;
            int resultPageIndex = 0;
            int CurrentPageIndex;
            CurrentPageIndex = 1;
            pagesize = 10;//只对搜索结果进行列表展示处理

            System.Data.DataTable dt;
            
                dt = BLL.School.Student.List(pname, CurrentPageIndex, pagesize, ref totalRecords, ref resultPageIndex);
            

            rp_students.DataSource = dt;
            rp_students.DataBind();
        }
        #endregion

       


    }
}
