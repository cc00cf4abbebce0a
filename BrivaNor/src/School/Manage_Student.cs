/*
 * Lists the School_Student rows whose slname matches the slname cookie name and, when Action is
 * Del, deletes one of those rows by id. Both steps run only on the first request, after MySlLogin
 * and after HHLimit.Model_Time.StartTime is set to the current time.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace BrivaNor.School
{
    public class Manage_Student : Class1
    {
        protected HtmlForm form1;

        protected BrivaNor.ascx_PageTop2 PageTop2;

        protected left_DH Left_dh;

        protected Repeater Repeater1;

        protected BrivaNor.ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
            MySlLogin();
            HHLimit.Model_Time.StartTime = DateTime.Now;
            string names = Request.Cookies["slname"]["name"];
            if (!(IsPostBack))
            {
                // The list is bound before the delete runs, so the rows bound on a Del request
                // still include the deleted one.
                Repeater1.DataSource = MyDataSet("select * from School_Student where slname='" + EscapeSql(names) + "'", "sl_newTB").Tables["sl_newTB"].DefaultView;
                Repeater1.DataBind();
                if ((q("Action") == "Del"))
                {
                    string str;
                    // The slname condition limits the delete to rows belonging to the cookie's
                    // name.
                    str = "delete from School_Student where id='" + EscapeSql(q("id")) + "' and slname='" + EscapeSql(names) + "'";
                    MysqlExecute(str);
                    JsWindows("删除完成", "Manage_Message.aspx");
                }
            }
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
