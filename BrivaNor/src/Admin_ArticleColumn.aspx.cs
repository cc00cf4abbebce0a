/*
 * Manages the article column tree kept in the Article_Class table: it lists the columns in a list
 * box and adds, renames or deletes the selected one. Each request first runs AdminLogin and reads
 * the admin name from the AdminUser cookie into the session field. Each click handler passes that
 * name to CA.Exists_Purview with its own code before it acts. Text values are put into the SQL
 * through SqlText.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor
{
    public class Admin_ArticleColumn : Class1
    {
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        /// <summary>
        /// Set in Page_Load, which ASP.NET runs before the click handlers on a postback, so the
        /// handlers can read it.
        /// </summary>
        private string session;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected TextBox TextBox1;
        protected ListBox ListBox1;
        protected Button Button1;
        protected Button Button3;
        protected Button Button2;
        protected Label Label1;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            // A true result stops the request through NoPurview; the handlers check codes 02, 03
            // and 04 the same way.
            if (CA.Exists_Purview(session, "01"))
            {
                NoPurview();
                return;
            }
            // Binding only on the first request keeps the user's selection across postbacks, which
            // the click handlers read.
            if (!IsPostBack)
            {
                this.ListBox1.DataSource = this.MyDataSet("select * from [Article_Class]", "tb1").Tables["tb1"].DefaultView;
                this.ListBox1.DataTextField = "Article_Class_Name";
                this.ListBox1.DataValueField = "id";
                this.ListBox1.DataBind();
                // The root entry with value -1 is added after binding; Button1 turns it into pid
                // 0, and the other handlers refuse it.
                ListItem li = new ListItem("根目录", "-1");
                this.ListBox1.Items.Add(li);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        //添加目录
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "02"))
            {
                NoPurview();
                return;
            }
            //栏目名称
            string name = MyFormatstr(this.TextBox1.Text);
            string number = this.ListBox1.SelectedValue;
            //判断名称是否为空
            if (string.IsNullOrEmpty(name))
            {
                this.Label1.Text = "栏目名称不能为空";
                return;
            }
            else
            {
                string sql = "select * from [Article_Class] where Article_Class_Name='" + SqlText(this.TextBox1.Text) + "'";
                // A count of 1 or more means the name already exists, so no insert is made.
                int success = this.MyDataSet(sql, "tb1").Tables["tb1"].Rows.Count;
                if (success > 0)
                {
                    this.Label1.Text = "栏目名称已经存在，请勿重复添加";
                    return;
                }
                else
                {
                    if (number == "-1")
                    {
                        sql = "insert into [Article_Class] (pid,Article_Class_Name) values ('0','" + SqlText(name) + "')";
                    }
                    else
                    {
                        sql = "insert into [Article_Class] (pid,Article_Class_Name) values ('" + SqlText(number) + "','" + SqlText(name) + "')";
                    }
                    this.MysqlExecute(sql);
                    Response.Redirect("ArticleColumn.aspx");
                }
            }
        }

        //删除目录
        protected void Button2_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "04"))
            {
                NoPurview();
                return;
            }
            string pid = ListBox1.SelectedValue;
            // Columns 1 and 3 and the root entry can't be deleted.
            if (pid == "-1" || pid == "3" || pid == "1")
            {
                this.Label1.Text = "不准删除ID为1、3的默认文章栏目，只能在基础上修改";
                return;
            }
            int id;
            // A value that isn't a number, such as the empty string when nothing is selected, ends
            // the handler with no message.
            if (!int.TryParse(pid, out id))
            {
                return;
            }
            string sql = "select * from Article_Class where pid=" + id;
            System.Data.SqlClient.SqlDataReader dr = this.MyDataReader(sql);
            // One row with this id as pid is enough to refuse the delete; the reader is closed on
            // both branches.
            if (dr.Read())
            {
                this.Label1.Text = "有子目录，不能直接删除父目录";
                dr.Close();
                dr.Dispose();
                return;
            }
            else
            {
                sql = "delete from Article_Class where id=" + id;
                dr.Close();
                dr.Dispose();
                this.MysqlExecute(sql);
                Response.Redirect("ArticleColumn.aspx");
            }
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "03"))
            {
                NoPurview();
                return;
            }
            string number = this.ListBox1.SelectedValue;
            string name = TextBox1.Text.Trim();
            // The name is trimmed, so input made only of spaces counts as empty.
            if (number == "-1" || number == "")
            {
                this.JsWindows("修改错误，请填写修改栏目名称或选择修改栏目", "");
                return;
            }
            if (name == "")
            {
                this.JsWindows("修改名称为空", "");
                return;
            }
            string sql = "update [Article_Class] set [Article_Class_Name]='" + SqlText(name) + "' where id='" + SqlText(number) + "'";
            this.MysqlExecute(sql);
            this.JsWindows("修改成功！", "ArticleColumn.aspx");
        }
    }
}
