/*
 * Lets an administrator view and edit one Hunter_Resumes row. Page_Load runs AdminLogin and then
 * calls NoPurview when CA.Exists_Purview returns true for the cookie's admin name and "14".
 * Otherwise, on the first request only, IntCtrls fills the drop-down lists before BindResume
 * selects the stored values, so the lists already hold their items when BindResume chooses among
 * them. Button_Save_Click reads the controls back, fills @-tokens in an UPDATE string with string
 * Replace calls, and runs it through MysqlExecute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor
{
    public partial class Admin_Hunter_Resume : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            Code.Admin CA = new Code.Admin();
            // The admin name is the "name" value of the AdminUser cookie; if that cookie is
            // absent, Request.Cookies returns null and the .Values access throws.
            string adminname = Request.Cookies["AdminUser"].Values["name"];
            // Note the sense of the test: a true result leads to NoPurview, and the form is
            // neither filled nor bound.
            if (CA.Exists_Purview(adminname, "14"))//检查管理员权限
            {
                NoPurview();
            }
            else if (!Page.IsPostBack)
            {
                IntCtrls();//记载数据到下拉框
                BindResume();
            }
        }
        /// <summary>
        /// 记载数据到下拉框
        /// </summary>
        void IntCtrls()
        {
            // Adds items "1" through "99" with equal text and value, because the loop stops before
            // 100; a stored WorkYear outside 1..99 has no item to select.
            for (int i = 1; i < 100; i++)
            {
                DropDownList_WorkYear.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
            // Both dictionary lists use "value" as item value and "name" as text;
            // Button_Save_Click converts these values with Convert.ToInt32, so a non-integer value
            // would throw there.
            DropDownList_Degree_Level_ID.DataSource = BLL.Dictionary.DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.学历层次);
            DropDownList_Degree_Level_ID.DataValueField = "value";
            DropDownList_Degree_Level_ID.DataTextField = "name";
            DropDownList_Degree_Level_ID.DataBind();
            DropDownList_Desire_Salary_Level_ID.DataSource = BLL.Dictionary.DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.猎头薪资范围);
            DropDownList_Desire_Salary_Level_ID.DataValueField = "value";
            DropDownList_Desire_Salary_Level_ID.DataTextField = "name";
            DropDownList_Desire_Salary_Level_ID.DataBind();
            // BindResume later matches the DesirePost column against the items this call puts into
            // DropDownList_DesirePost.
            MyListDDLTree(0, "JobTree", DropDownList_DesirePost);
        }
        /// <summary>
        /// 载入简历
        /// </summary>
        void BindResume()
        {
            // Converting to int before concatenation means only a number enters the query text; a
            // non-numeric value throws FormatException here.
            int id = Convert.ToInt32(q("id"));
            System.Data.DataTable dt = GetDataSet("select * from Hunter_Resumes where Hunter_Resume_ID=" + id).Tables[0];
            // With no matching row, JsWindowsAndClose gets a not-found message and no control is
            // filled.
            if (dt.Rows.Count == 0)
            {
                JsWindowsAndClose("简历不存在！");
            }
            else
            {
                // Shows the converted id, so a value like "007" is displayed as "7".
                Label_ID.Text = id.ToString();
                DDL_SelectItem(DropDownList_Status, dt.Rows[0]["status"].ToString());
                Label_AddDate.Text = dt.Rows[0]["AddDate"].ToString();
                Label_UpdateDate.Text = dt.Rows[0]["UpdateDate"].ToString();
                TextBox_Resume.Text = dt.Rows[0]["Resume"].ToString();
                TextBox_DesireCity.Text = dt.Rows[0]["DesireCity"].ToString();
                TextBox_DesirePostDescription.Text = dt.Rows[0]["DesirePostDescription"].ToString();
                TextBox_Email.Text = dt.Rows[0]["Email"].ToString();
                TextBox_GootAt.Text = dt.Rows[0]["GootAt"].ToString();
                TextBox_Hometown.Text = dt.Rows[0]["Hometown"].ToString();
                TextBox_Name.Text = dt.Rows[0]["Name"].ToString();
                TextBox_Mobile.Text = dt.Rows[0]["Mobile"].ToString();
                TextBox_NowCity.Text = dt.Rows[0]["NowCity"].ToString();
                TextBox_NowPost.Text = dt.Rows[0]["NowPost"].ToString();
                TextBox_Specialty.Text = dt.Rows[0]["Specialty"].ToString();
                TextBox_Tel.Text = dt.Rows[0]["Tel"].ToString();
                // A stored date such as 1990-03-05 is shown as "1990-03-05"; a DBNull Birthday
                // makes Convert.ToDateTime throw InvalidCastException.
                TextBox_Birthday.Text = Convert.ToDateTime(dt.Rows[0]["Birthday"]).ToString("yyyy-MM-dd").Replace("/", "-");
                // ID columns are matched by their string form against the values bound in
                // IntCtrls.
                DDL_SelectItem(DropDownList_Degree_Level_ID, dt.Rows[0]["EducationTypeID"].ToString());
                DDL_SelectItem(DropDownList_Desire_Salary_Level_ID, dt.Rows[0]["SalaryTypeID"].ToString());
                DDL_SelectItem(DropDownList_DesirePost, dt.Rows[0]["DesirePost"].ToString());
				DDL_SelectItem(DropDownList_Marriage, dt.Rows[0]["Marriage"].ToString());
				DDL_SelectItem(DropDownList_Sex, dt.Rows[0]["Sex"].ToString());
				DDL_SelectItem(DropDownList_WorkYear, dt.Rows[0]["WorkYear"].ToString());
				DDL_SelectItem(DropDownList_Status, dt.Rows[0]["status"].ToString());
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button_Save_Click(object sender, EventArgs e)
        {
            Panel_message.Visible = false;
            bool hasxss = false;
            if (!hasxss)
            {
                // Every text field is trimmed and passed through MyFormatstr before it is placed
                // into the SQL text.
                string resume = MyFormatstr(TextBox_Resume.Text.Trim());
                string DesireCity = MyFormatstr(TextBox_DesireCity.Text.Trim());
                string DesirePostDescription = MyFormatstr(TextBox_DesirePostDescription.Text.Trim());
                string Email = MyFormatstr(TextBox_Email.Text.Trim());
                string GootAt = MyFormatstr(TextBox_GootAt.Text.Trim());
                string Hometown = MyFormatstr(TextBox_Hometown.Text.Trim());
                string Mobile = MyFormatstr(TextBox_Mobile.Text.Trim());
                string Name = MyFormatstr(TextBox_Name.Text.Trim());
                string NowCity = MyFormatstr(TextBox_NowCity.Text.Trim());
                string NowPost = MyFormatstr(TextBox_NowPost.Text.Trim());
                string Specialty = MyFormatstr(TextBox_Specialty.Text.Trim());
                string Tel = MyFormatstr(TextBox_Tel.Text.Trim());
                // An empty or non-numeric SelectedValue makes Convert.ToInt32 throw
                // FormatException, and nothing is saved.
                int EducationTypeID = Convert.ToInt32(DropDownList_Degree_Level_ID.SelectedValue);
                int SalaryTypeID = Convert.ToInt32(DropDownList_Desire_Salary_Level_ID.SelectedValue);
                int DesirePost = Convert.ToInt32(DropDownList_DesirePost.SelectedValue);
                int Marriage = Convert.ToInt32(DropDownList_Marriage.SelectedValue);
                int Sex = Convert.ToInt32(DropDownList_Sex.SelectedValue);
                int WorkYear = Convert.ToInt32(DropDownList_WorkYear.SelectedValue);
                int status = Convert.ToInt32(DropDownList_Status.SelectedValue);
                int id = Convert.ToInt32(q("id"));
                // Quoted tokens receive text and unquoted tokens receive numbers; the id is
                // appended as an int, so the WHERE clause targets exactly one key.
                string sql = "update Hunter_Resumes set ";
                sql += " Name='@Name',Sex=@Sex,Marriage=@Marriage,Birthday='@Birthday',NowPost='@NowPost',NowCity='@NowCity',";
                sql += " Hometown='@Hometown',DesirePost=@DesirePost,DesirePostDescription='@DesirePostDescription',DesireCity='@DesireCity',";
                sql += " WorkYear=@WorkYear,EducationTypeID=@EducationTypeID,Specialty='@Specialty',SalaryTypeID=@SalaryTypeID,";
                sql += " Tel='@Tel',Mobile='@Mobile',Email='@Email',GootAt='@GootAt',Resume='@Resume',UpdateDate='@UpdateDate',Status=@Status where Hunter_Resume_ID=" + id;
                sql = sql.Replace("@Name", Name);
                DateTime birthday;
                // An unparsable birthday shows a message and returns before MysqlExecute, so
                // nothing is written; TryParse uses the server's current culture.
                if (!DateTime.TryParse(TextBox_Birthday.Text.Trim(), out birthday))
                {
                    JsWindows("出生日期格式不正确！");
                    return;
                }
                sql = sql.Replace("@Birthday", birthday.ToString("yyyy-MM-dd").Replace("/", "-"));
                sql = sql.Replace("@NowPost", NowPost);
                sql = sql.Replace("@NowCity", NowCity);
                sql = sql.Replace("@Hometown", Hometown);
                sql = sql.Replace("@DesirePostDescription", DesirePostDescription);
                sql = sql.Replace("@DesireCity", DesireCity);
                sql = sql.Replace("@Specialty", Specialty);
                sql = sql.Replace("@Tel", Tel);
                sql = sql.Replace("@Mobile", Mobile);
                sql = sql.Replace("@Email", Email);
                sql = sql.Replace("@GootAt", GootAt);
                sql = sql.Replace("@Resume", resume);
                // DateTime.Now.ToString() uses the server culture's default date format.
                sql = sql.Replace("@UpdateDate", DateTime.Now.ToString());
                sql = sql.Replace("@Sex", Sex.ToString());
                sql = sql.Replace("@Marriage", Marriage.ToString());
                // This must stay after the @DesirePostDescription replacement, because Replace
                // would also match the start of that longer token; with DesirePost 12, the wrong
                // order would leave "12Description".
                sql = sql.Replace("@DesirePost", DesirePost.ToString());
                sql = sql.Replace("@WorkYear", WorkYear.ToString());
                sql = sql.Replace("@EducationTypeID", EducationTypeID.ToString());
                sql = sql.Replace("@SalaryTypeID", SalaryTypeID.ToString());
                sql = sql.Replace("@Status", status.ToString());
                // The statement runs only after every token has been replaced and the birthday has
                // passed validation.
                MysqlExecute(sql);
                JsWindows("简历已经修改！");
                Label_message.Text = "简历已经修改！";
            }
        }
    }
}
