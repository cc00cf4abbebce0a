/*
 * Lets a logged-in personal member change the password together with the security question and
 * answer. Page_Load reads the member's Person_Login row on every request. It fills the three text
 * boxes only on first load, so postbacks keep what was typed. Button1_Click MD5-hashes the old and
 * new passwords and checks that the old hash matches the stored userpwd. Only then does it update
 * the password, question and answer. Either way it writes a script that alerts and navigates away.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor
{
    public class Person_EditPwds : Class1
    {
        private string s_User;
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected BrivaNor.Person.LeftDH LeftPage;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected TextBox TextBox3;
        protected TextBox TextBox4;
        protected TextBox TextBox5;
        protected TextBox TextBox6;
        protected CompareValidator CompareValidator1;
        protected Button Button1;
        protected ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyUserLogin();//判断是否正常登陆用户
            // The login name in the cookie is URL-decoded before use.
            s_User = Server.UrlDecode(Request.Cookies["User"].Values["name"]);
            // If no Person_Login row matches the name, Rows[0] throws, so the logged-in name must
            // exist in that table.
            DataRow dr = MyDataSet("select [username], [question],[answer] from [Person_Login] where username='" + SqlText(s_User) + "'", "tb").Tables["tb"].Rows[0];
            if (!IsPostBack)
            {
                TextBox1.Text = dr[0].ToString();
                TextBox2.Text = dr[1].ToString();
                TextBox3.Text = dr[2].ToString();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string question = TextBox2.Text;
            string answer = TextBox3.Text;
            // HashPasswordForStoringInConfigFile returns the MD5 digest as a hex string, and that
            // string is what gets compared with userpwd.
            string p1 = MyFormatstr(FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox4.Text, "MD5"));
            string p2 = MyFormatstr(FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox5.Text, "MD5"));
            System.Data.SqlClient.SqlDataReader dr = MyDataReader("select * from [Person_Login] where username='" + SqlText(s_User) + "' and userpwd='" + p1 + "'");
            // The match result is kept and the reader closed before the update runs.
            bool found = dr.Read();
            dr.Close();
            if (found)
            {
                // The question and answer are saved as typed, with single quotes doubled.
                string mysql = "update [Person_Login] set userpwd='" + p2 + "', question='" + SqlText(question) + "', answer='" + SqlText(answer) + "' where username='" + SqlText(s_User) + "'";
                MysqlExecute(mysql);
                Response.Write("<script>alert('修改成功！');window.location='Default.aspx'</script>");
            }
            else
            {
                Response.Write("<script>alert('旧密码错误，修改未成功！');window.location='EditPwds.aspx'</script>");
            }
        }

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
