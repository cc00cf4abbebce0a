/*
 * Lets a logged-in school add or edit one of its own student records in School_Student. Page_Load
 * fills the form from the row matching the id query value and the slname cookie, so opening the
 * page with an id preloads an edit. Button1_Click gathers the fields and builds an INSERT when the
 * Action query value is not Edit. Otherwise it builds an UPDATE limited to that id and school,
 * runs it and returns to Manage_Student.aspx.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using ClassLibrary1;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using HHLimit;
namespace BrivaNor.School
{
    public partial class AddStudent : Class1
    {
        /// <summary>
        /// School login name from the slname cookie, set on every request and used to scope both
        /// the read and the update.
        /// </summary>
        public string slname;
        private SqlDataReader dr;
        protected void Page_Load(object sender, EventArgs e)
        {
            MySlLogin();
            Model_Time.StartTime = DateTime.Now;
            slname = Request.Cookies["slname"]["name"];
            if (!IsPostBack)
            {
                // Both parameters must match, so only this school's record loads; with no matching
                // row the form stays blank for adding.
                dr = BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text, "select * from School_Student where id=@id and slname=@slname", new SqlParameter("@id", q("id") ?? ""), new SqlParameter("@slname", slname ?? ""));
                using (SqlDataReader SqlStr = dr)
                {
                    if (dr.Read())
                    {
                        TextBox1.Text = dr["name"].ToString();
                        // SelectedValue must equal an item in the list, otherwise the assignment
                        // throws.
                        DropDownList1.SelectedValue = dr["sex"].ToString();
                        // Only the text before the first space is kept, so a stored date with a
                        // time part shows just its date part.
                        birthday.Text = dr["birthday"].ToString().Split(' ')[0];
                        bytime.Text = dr["bytime"].ToString().Split(' ')[0];
                        TextBox3.Text = dr["huji"].ToString();
                        TextBox4.Text = dr["zy"].ToString();
                        xlText.Text = dr["xl"].ToString();
                        DropDownList2.SelectedValue = dr["money"].ToString();
                        zycjText.Text = dr["zxcj"].ToString();
                        sxqkText.Text = dr["sxqk"].ToString();
                        zsText.Text = dr["zhengshu"].ToString();
                        xypyText.Text = dr["xxpy"].ToString();
                        TextBox5.Text = dr["lxdh"].ToString();
                        TextBox6.Text = dr["email"].ToString();
                        TextBox7.Text = dr["dizhi"].ToString();
                    }
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            //获取值
            string name = MyFormatstr(TextBox1.Text);
            string sex = SqlText(DropDownList1.SelectedValue);
            string birthday = MyFormatstr(this.birthday.Text);
            string bytime = MyFormatstr(this.bytime.Text);
            string huji = MyFormatstr(this.TextBox3.Text);
            string zy = MyFormatstr(this.TextBox4.Text);
            string xl = MyFormatstr(this.xlText.Text);
            string money = SqlText(DropDownList2.SelectedValue);
            string zxcj = MyFormatstr(this.zycjText.Text);
            string sxqk = MyFormatstr(this.sxqkText.Text);
            string zs = MyFormatstr(this.zsText.Text);
            string xxpy = MyFormatstr(this.xypyText.Text);
            string lxdh = MyFormatstr(this.TextBox5.Text);
            string email = MyFormatstr(this.TextBox6.Text);
            string dizhi = MyFormatstr(this.TextBox7.Text);
            string workadd = null;
            string work = null;
            string workfromText = null;
            string workfromID = null;
            string sqlstr;
            // workadd and position arrive as comma-separated pairs: for workadd index 0 is the
            // text and index 1 the id, for position index 0 is the job and index 1 its id. Each
            // needs at least one comma; e.g. Beijing,12 gives workfromText Beijing and workadd 12.
            if (!string.IsNullOrEmpty(Request["workadd"]))
            {
                workadd = SqlText(Request["workadd"].Split(',')[1]);
                workfromText = SqlText(Request["workadd"].Split(',')[0]);
            }
            if (!string.IsNullOrEmpty(Request["position"]))
            {
                workfromID = SqlText(Request["position"].Split(',')[1]);
                work = SqlText(Request["position"].Split(',')[0]);
            }
            // Any Action value other than Edit, including none, adds a row. The insert has no
            // column list, so its values must follow the School_Student column order: school name
            // first, then the form fields, with getdate() last.
            if (q("Action") != "Edit")//添加
            {
                // Adding requires both picker values; editing keeps the stored ones when a picker
                // is left empty.
                if (string.IsNullOrEmpty(Request["workadd"]))
                {
                    JsWindows("期望工作不能为空", "");
                    return;
                }
                if (string.IsNullOrEmpty(Request["position"]))
                {
                    JsWindows("期望地点不能为空", "");
                    return;
                }
                //添加操作
                sqlstr = "insert into School_Student values('" + SqlText(slname) + "','" + name + "','" + sex + "','" + money + "','" + birthday + "','" + xl + "','" + bytime + "','" + zy + "','" + huji
                    + "','" + workadd + "','" + workfromText + "','" + workfromID + "','" + work + "','" + zxcj + "','" + sxqk + "','" + zs + "','" + xxpy + "','" + lxdh + "','" + email + "','" + dizhi + "',getdate())";
            }
            else //修改
            {
                // a and b each end in a comma so they splice in before zxcj; left null they add
                // nothing and those columns keep their values. Column workfromID receives the id
                // from workadd and workID the id from position.
                string a = null;
                string b = null;
                if (!string.IsNullOrEmpty(Request["workadd"]))
                {
                    a = "workfromID='" + workadd + "',workfromText='" + workfromText + "',";
                }
                if (!string.IsNullOrEmpty(Request["position"]))
                {
                    b = "workID='" + workfromID + "',workText='" + work + "',";
                }

                //修改操作
                sqlstr = "update School_Student set name='" + name + "',sex='" + sex + "',money='" + money + "',birthday='" + birthday + "',xl='" + xl +
                    "',bytime='" + bytime + "',zy='" + zy + "',huji='" + huji + "'," + a + b + "zxcj='" + zxcj + "',sxqk='" + sxqk + "',zhengshu='" + zs + "',xxpy='" + xxpy + "',lxdh='" + lxdh + "'," +
                    "email='" + email + "',dizhi='" + dizhi + "',addTime=getdate() where id='" + SqlText(q("id")) + "' and slname='" + SqlText(slname) + "'";
            }
            // Both branches end here; an edit also resets addTime to the current time.
            MysqlExecute(sqlstr);
            JsWindows("操作成功", "Manage_Student.aspx");
        }

        /// <summary>
        /// Doubles single quotes so a value fits inside a quoted SQL literal, e.g. it's becomes
        /// it''s; null gives null.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
