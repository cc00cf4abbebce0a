/*
 * Lets a logged-in person stay on the page only if a Person_Basemeans row exists for the name in
 * the User cookie. Otherwise JsWindows shows a notice and points to Default.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Person
{
    public class FlashPic : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected ascx_PageFooter PageFooter;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            //个人登陆验证
            MyUserLogin();

            string pname = Request.Cookies["User"]["name"];

            // Doubling single quotes keeps a name that contains an apostrophe inside the SQL
            // string literal.
            using (System.Data.SqlClient.SqlDataReader realtb = MyDataReader("select pname from Person_Basemeans where pname = '" + (pname ?? "").Replace("'", "''") + "'"))
            {
                if (!realtb.Read())
                {
                    JsWindows("数据未填写完整，不能使用该功能。", "Default.aspx");
                }
            }
        }
    }
}
