/*
 * Lets a logged-in school account change its password. The account name is read from the slname
 * cookie on every load. The button handler compares the hash of the entered old password with the
 * stored slpwd, and only on a match writes the hash of the new one.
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
namespace BrivaNor.School
{
    public partial class EditPwd : Class1
    {
        SqlDataReader dr;
        public string slCookName;
        protected void Page_Load(object sender, EventArgs e)
        {
            MySlLogin();
            HHLimit.Model_Time.StartTime = DateTime.Now;
            slCookName = Request.Cookies["slname"]["name"];
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            
            // Both inputs are trimmed and passed through MyFormatstr before md5. A stored password
            // must have been prepared the same way for the comparison to match.
            string OldPsd = md5(MyFormatstr(oldPwd.Text.Trim()));
            string NewPsd = md5(MyFormatstr(newPwd.Text.Trim()));
            using (dr = BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text, "select slpwd from School_Login where slname='" + SqlText(slCookName) + "'"))
            {
                // When no row matches the cookie name, nothing happens and no message is shown.
                if (dr.Read())
                {
                    if (OldPsd != dr[0].ToString())
                    {
                        Label1.Text = "旧密码不对，修改密码不成功。";
                    }
                    else
                    {
                        MysqlExecute("update School_Login set slpwd='" + SqlText(NewPsd) + "' where slname='" + SqlText(slCookName) + "'");
                        JsWindows("修改成功！", "Manage.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Doubles single quotes for a quoted SQL literal; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
    }
}
