/*
 * Serves the sign-in page. A visitor already signed in as a company or as a person is redirected
 * to that area, and a first load binds up to five random marqueeFont rows. The image button checks
 * the posted username and the md5 form of the password against Person_Login or Company_Login,
 * depending on the chosen role. On a match it sets that role's cookie, calls the matching
 * Account.Signin and redirects; otherwise it shows an error message and stays on the page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using ClassLibrary1;
using BrivaNor.Code;

namespace BrivaNor
{
    public class Login : Class1
    {
        protected Repeater marqueeRP;
        protected HtmlForm login_box;
        protected ImageButton ImageButton1;
        protected RadioButtonList RadioButtonList1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The company check runs first, so when both IsLogin calls are true the company
            // redirect wins. The one-argument Response.Redirect ends the request, so the person
            // check is not reached after it.
            if (BLL.Company.Account.IsLogin()) Response.Redirect("Company/Default.aspx");
            if (BLL.Person.Account.IsLogin()) Response.Redirect("Person/Default.aspx");
            if (!IsPostBack)
            {
                // Ordering by newid() shuffles the rows, so each first load shows a different
                // random set of at most five.
                marqueeRP.DataSource = DbHelper.ExecuteTable(CommandType.Text, "select top 5 * from marqueeFont order by newid()");
                marqueeRP.DataBind();
            }
        }
        /// <summary>
        /// 登录提交。
        /// </summary>
        /// <param name="sender"></param>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            string tLogName = Request["username"];
            // Only the md5 form of the password reaches the query, so stored passwords must be
            // kept in that same form to match.
            string tPwd = md5(Request["password"]);
            string tCache = Request["cache"];
            string actType = RadioButtonList1.SelectedValue;//请选择您的身份。
            // Any value other than "user", including no selection at all, takes the company
            // branch.
            if (actType == "user")
            {
                string str = "select * from [Person_Login] where username = @LogName and userpwd = @Pwd";
                SqlParameter[] parms = new SqlParameter[] {		
                                                    new SqlParameter("@LogName",tLogName),
                                                    new SqlParameter("@Pwd",tPwd)
                                                };

                SqlDataReader dr = DbHelper.ExecuteReader(CommandType.Text, str, parms);
                // Only the presence of a matching row matters; no column of it is read.
                if (!dr.Read())
                {
                    dr.Close();
                    dr.Dispose();
                    JsWindows("用户名或密码错误！");
                    return;
                }
                else
                {
                    UserCookie(tLogName.Trim());
                    BLL.Person.Account.Signin(tLogName.Trim());
                    // Passing false lets the method go on running, so the reader is still closed
                    // and disposed after the redirect is queued.
                    Response.Redirect("Person/Default.aspx", false);
                    dr.Close();
                    dr.Dispose();
                }
            }
            else
            {
                string str = "select * from [Company_Login] where qyname = @LogName and qypwd = @Pwd";
                SqlParameter[] parms = new SqlParameter[] {		
                                                    new SqlParameter("@LogName",tLogName),
                                                    new SqlParameter("@Pwd",tPwd)
                                                };
                SqlDataReader dr = DbHelper.ExecuteReader(CommandType.Text, str, parms);
                if (!dr.Read())
                {
                    dr.Close();
                    dr.Dispose();
                    JsWindows("用户名或密码错误！");
                    return;
                }
                else
                {
                    qyCookie(tLogName.Trim());
                    BLL.Company.Account.Signin(tLogName.Trim());
                    Response.Redirect("Company/Default.aspx", false);
                    dr.Close();
                    dr.Dispose();
                }
            }
        }
    }
}
