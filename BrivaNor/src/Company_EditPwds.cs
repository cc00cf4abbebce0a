/*
 * Lets a logged-in company change its password together with its security question and answer.
 * Page_Load reads the Company_Login row for the qyUser cookie name and, on the first request only,
 * shows name, question and answer in TextBox1 to TextBox3. Button1_Click hashes the old and new
 * passwords from TextBox4 and TextBox5 with MD5 and passes both through MyFormatstr. If a row
 * matches the name and the old hash, it updates hash, question and answer in one statement.
 */
namespace BrivaNor
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    public class Company_EditPwds : Class1
    {
        
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected BrivaNor.ascx_PageTop2 PageTop2;
        
        protected BrivaNor.Company.LeftDH LeftPage;
        
        protected System.Web.UI.WebControls.TextBox TextBox1;
        
        protected System.Web.UI.WebControls.TextBox TextBox2;
        
        protected System.Web.UI.WebControls.TextBox TextBox3;
        
        protected System.Web.UI.WebControls.TextBox TextBox4;
        
        protected System.Web.UI.WebControls.TextBox TextBox5;
        
        protected System.Web.UI.WebControls.TextBox TextBox6;
        
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        
        protected System.Web.UI.WebControls.Button Button1;
        
        protected BrivaNor.ascx_PageFooter PageFooter;
        
        private string qy_User;
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            MyqyLogin();
            this.qy_User = Server.UrlDecode(Request.Cookies["qyUser"].Values["name"]);
            // An empty result makes Rows[0] throw, so the page renders only for a name that exists
            // in Company_Login.
            DataRow MyDs = MyDataSet("select [qyname], [question],[answer] from [Company_Login] where [qyname]=\'" + EscapeSql(qy_User) + "\'", "tb1").Tables["tb1"].Rows[0];
            // Filling only on the first request keeps the user's edits to question and answer from
            // being overwritten before Button1_Click reads them.
            if (IsPostBack == false)
            {
                this.TextBox1.Text = MyDs[0].ToString();
                this.TextBox2.Text = MyDs[1].ToString();
                this.TextBox3.Text = MyDs[2].ToString();
            }
        }
        
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            string str_question;
            str_question = this.TextBox2.Text;
            string str_answer;
            str_answer = this.TextBox3.Text;
            string old_pwd;
            // HashPasswordForStoringInConfigFile with "MD5" returns 32 upper-case hex characters.
            // The check below matches only if qypwd was stored through the same hash and
            // MyFormatstr steps.
            old_pwd = MyFormatstr(FormsAuthentication.HashPasswordForStoringInConfigFile(this.TextBox4.Text, "MD5"));
            string new_pwd;
            new_pwd = MyFormatstr(FormsAuthentication.HashPasswordForStoringInConfigFile(this.TextBox5.Text, "MD5"));
            SqlDataReader MyDr;
            MyDr = MyDataReader("select * from [Company_Login] where qyname=\'" + EscapeSql(this.qy_User) + "\' and qypwd=\'" + old_pwd + "\'");
            // found keeps the result after the reader is closed, before any further statement
            // runs.
            bool found = MyDr.Read();
            MyDr.Close();
            if (found)
            {
                string insert_Select;
                // The WHERE uses the cookie name only, the same row that the old-password check
                // just matched.
                insert_Select = "update [Company_Login] set qypwd=\'" + new_pwd + "\', question=\'" + EscapeSql(str_question) + "\', answer=\'" + EscapeSql(str_answer) + "\' where qyname=\'" + EscapeSql(qy_User) + "\'";
                MysqlExecute(insert_Select);
                Response.Write("<script>alert(\'修改成功！\');window.location=\'Default.aspx\'</script>");
            }
            else
            {
                Response.Write("<script>alert(\'旧密码错误，修改未成功！\');window.location=\'EditPwds.aspx\'</script>");
            }
        }
        
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("\'", "\'\'");
        }
    }
}
