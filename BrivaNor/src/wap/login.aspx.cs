/*
 * Checks mobile login credentials against Person_Login. The password is hashed with the base
 * page's md5, and both values go in as SQL parameters. On a match it sets the user cookie and
 * redirects to index.aspx; otherwise it shows an error label.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace BrivaNor.wap
{
    public partial class login : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        protected void btn_Submit_ServerClick(object sender, EventArgs e)
        {
            string tempLogName = Request["txt_Username"];
            string tempPwd = Request["txt_Password"];
            string sql = "select * from [Person_Login] where username = @LogName and userpwd = @Pwd";
            SqlParameter[] GetLoginPara ={
                new SqlParameter("@LogName",Request["txt_Username"]),
                new SqlParameter("@Pwd",md5(tempPwd))};
            using (SqlDataReader sdr = BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text, sql, GetLoginPara))
            {
                if (sdr.Read())
                {
                    UserCookie(tempLogName);
                    // Passing false does not end the response, so execution continues and the
                    // using block still closes the reader.
                    Response.Redirect("index.aspx", false);
                }
                else
                {
                    Label1.Visible = true;
                    Label1.Text = "用户名或密码错误！";
                }
            }


        }
    }
}
