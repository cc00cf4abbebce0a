/*
 * Manages the article column tree stored in Article_Class for admin users. Page_Load checks login
 * and permission, fills ListBox1 with every column plus a root entry valued -1, and keeps the
 * cookie user name in session. The three button handlers then add, delete or rename the column
 * chosen in ListBox1. Each handler repeats a permission check with its own code before touching
 * the table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace BrivaNor
{
    public partial class Admin_ArticleColumn : Class1
    {
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        /// <summary>
        /// Set on every Page_Load. In a postback, click handlers run after Page_Load, so they
        /// always see it filled.
        /// </summary>
        private string session;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            // When Exists_Purview returns true, the page calls NoPurview and does nothing more.
            if (CA.Exists_Purview(session, "01"))
            {
                NoPurview();
                return;
            }
            // Binding only on the first load lets view state keep the list and its selection
            // across postbacks.
            if (!IsPostBack)
            {
                this.ListBox1.DataSource = MyDataSet("select * from [Article_Class]", "tb1").Tables["tb1"].DefaultView;
                this.ListBox1.DataTextField = "Article_Class_Name";
                this.ListBox1.DataValueField = "id";
                this.ListBox1.DataBind();
                // Added after DataBind, because binding rebuilds the item list and would drop it.
                ListItem li = new ListItem("根目录","-1");
                this.ListBox1.Items.Add(li);
            }
        }
    
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "02")) { NoPurview(); return; }
            string ColumnName = MyFormatstr(TextBox1.Text);
            string ColumnTo = ListBox1.SelectedValue;
            if (string.IsNullOrEmpty(ColumnName))
            {
                Label1.Text = "栏目名称不能为空";
            }
            else
            {
                string Exe = "select * from [Article_Class] where Article_Class_Name='"+TextBox1.Text.Replace("'", "''")+"'";
                DataTable dtsss = MyDataSet(Exe, "tb1").Tables["tb1"];
                if (dtsss.Rows.Count > 0)
                {
                    Label1.Text = "栏目名称已经存在，请勿重复添加";
                    return;
                }
                // The root entry -1 is stored as pid 0. Any other selection, for example id 5, is
                // stored as pid 5.
                if (ColumnTo == "-1")
                {
                    Exe = "insert into [Article_Class] (pid,Article_Class_Name) values ('0','" + ColumnName + "')";
                }
                else
                {
                    Exe = "insert into [Article_Class] (pid,Article_Class_Name) values ('" + ColumnTo.Replace("'", "''") + "','" + ColumnName + "')";
                }
                MysqlExecute(Exe);
                    // The redirect reloads the page, so the list is bound again and shows the new
                    // column.
                    Response.Redirect("ArticleColumn.aspx");
            }
        }
    
        protected void Button2_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "04")) { NoPurview(); return; }
            string ListBox1v = ListBox1.SelectedValue;
            if (ListBox1v== "-1" || ListBox1v == "3" || ListBox1v == "1")
            {
                Label1.Text = "不准删除ID为1、3的默认文章栏目，只能在基础上修改";
                return;
            }
            int columnId;
            // A non-numeric value, including an empty selection, ends the click silently. The
            // parsed int is what goes into both queries.
            if (!int.TryParse(ListBox1v, out columnId))
            {
                return;
            }
            string Exe = "select * from Article_Class where pid="+columnId;
            SqlDataReader sdr = MyDataReader(Exe);
            
            // Any one row whose pid equals this id counts as a child and blocks deletion. The
            // reader is closed on both paths before the delete or the redirect.
            if (sdr.Read())
            {
                Label1.Text = "有子目录，不能直接删除父目录";
                sdr.Close();
                sdr.Dispose();
            }
            else
            {
                Exe = "delete from Article_Class where id=" + columnId;
                
                sdr.Close();
                sdr.Dispose();
                MysqlExecute(Exe);
                Response.Redirect("ArticleColumn.aspx");
            }
        }
    
        protected void Button3_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "03")) { NoPurview(); return; }
            string ListBox1v = ListBox1.SelectedValue;
            string TextBox1v = TextBox1.Text.Trim();
            if (ListBox1v == "-1" || ListBox1v == "")
            {
                JsWindows("修改错误，请填写修改栏目名称或选择修改栏目","");
                return;
            }
            if (TextBox1v == "")
            {
                JsWindows("修改名称为空", "");
                return;
            }
            // Only the name changes. The pid stays the same, so the column keeps its place in the
            // tree.
            string Exe = "update [Article_Class] set [Article_Class_Name]='" + TextBox1v.Replace("'", "''") + "' where id='" + ListBox1v.Replace("'", "''") + "'";
            MysqlExecute(Exe);
            JsWindows("修改成功！", "ArticleColumn.aspx");
           
        }
    }
}
