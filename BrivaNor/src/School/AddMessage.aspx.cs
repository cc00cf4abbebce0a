/*
 * Lets a logged-in school account add a message to School_Message, or edit one when Action=Edit
 * and an id are given. Page_Load checks the login and, on the first load of an edit, fills both
 * text boxes from the row. Button1_Click formats both texts with MyFormatstr and runs either an
 * insert or an update through DbHelper.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Code;

namespace BrivaNor.School
{
    public class AddMessage : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected left_DH Left_dh;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox TextBox3;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected Button Button1;
        protected ascx_PageFooter PageFooter;
        public string s_style;
        public string slname, sql, id;

        System.Data.SqlClient.SqlDataReader dr;
        protected void Page_Load(object sender, EventArgs e)
        {
            MySlLogin();
            HHLimit.Model_Time.StartTime = System.DateTime.Now;
            // slname from the cookie becomes the owner column on insert and the @slname parameter
            // on update.
            slname = Request.Cookies["slname"]["name"];
            if (!IsPostBack)
            {
                if (q("Action") == "Edit")
                {
                    id = q("id");
                    // The reader is disposed at the end of the using block. If no row matches, the
                    // boxes stay empty.
                    using (dr = DbHelper.ExecuteReader(System.Data.CommandType.Text, "select * from School_Message where id='" + (id ?? "").Replace("'", "''") + "'", null))
                    {
                        if (dr.Read())
                        {
                            TextBox1.Text = dr["sl_title"].ToString();
                            TextBox3.Text = dr["sl_Content"].ToString();
                        }
                    }
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string key = MyFormatstr(TextBox1.Text.Trim());
            string context = MyFormatstr(TextBox3.Text.Trim());
            id = q("id");
            if (q("Action") == "Edit")
            {
                // The slname=@slname condition limits the update to rows owned by the current
                // account, so an id belonging to another account changes nothing.
                sql = "update School_Message set sl_title='" + key + "',sl_Content='" + context + "',sl_time=getdate() where id='" + (id ?? "").Replace("'", "''") + "' and slname=@slname";
            }
            else
            {
                // The insert relies on the table's column order: owner, title, content, time, then
                // an empty string for the fifth column.
                sql = "insert into School_Message values ('" + (slname ?? "").Replace("'", "''") + "','" + key + "','" + context + "',getdate(),'')";
            }
            // The @slname parameter is passed in both cases, but only the update text refers to
            // it.
            DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, new System.Data.SqlClient.SqlParameter("@slname", slname ?? ""));
            JsWindows("操作完成", "Manage_Message.aspx");
        }
    }
}
