/*
 * Lists the School_Message rows of the school named in the slname cookie. On first load with
 * Action=Del, it deletes one of that school's messages by id, then shows an alert that points back
 * to this page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassLibrary1;
using HHLimit;

namespace BrivaNor.School
{
    public partial class Manage_Message : ClassLibrary1.Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MySlLogin();
            HHLimit.Model_Time.StartTime = DateTime.Now;
            string person_name = Request.Cookies["slname"]["name"];
            if (!IsPostBack)
            {
                Repeater1.DataSource = MyDataSet("select * from School_Message where slname='" + SqlText(person_name) + "'", "sl_newTB").Tables["sl_newTB"].DefaultView;
                Repeater1.DataBind();
                // The list was bound before the delete, so it still holds the deleted row;
                // JsWindows is given this page's URL.
                if (q("Action") == "Del")
                {
                    // The slname condition keeps an id belonging to another school from being
                    // deleted.
                    string mysql = "delete from School_Message where id='" + SqlText(q("id")) + "' and slname='" + SqlText(person_name) + "'";
                    MysqlExecute(mysql);
                    JsWindows("删除完成", "Manage_Message.aspx");
                }
            }
        }

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
