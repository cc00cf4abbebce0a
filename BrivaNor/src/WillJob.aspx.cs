/*
 * Adds or edits a personal member's job-seeking intention row in WillJob. Page_Load requires login
 * and sends the member to reg_Basemeans.aspx if any of five Person_Basemeans fields is empty. With
 * Action=Edit on first load, it fills the form from the WillJob row named by id. Button1_Click
 * reads the lists and text boxes, and for a new entry it also splits the posted workadd and
 * position values into text and id parts. It copies name, sex, year and study fields from the
 * profile into the row and then updates or inserts.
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
using BrivaNor;

namespace BrivaNor
{
    public class Person_WillJob : Class1
    {
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected BrivaNor.Person.LeftDH LeftPage;
        protected DropDownList DropDownList1;
        protected DropDownList DropDownList4;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected Button Button1;
        protected Label Label1;
        protected ascx_PageFooter PageFooter;

        /// <summary>
        /// Jobtext and Fromtext are read by the markup and are set only on the first load of an
        /// edit.
        /// </summary>
        public string Jobtext;
        public string Fromtext;

        private string D1;//类别

        private string D2ID;//地区ID
        private string D2;//地区
        private string D3;//小类岗位
        private string D3Text;//小类岗位名

        private string D4;//月薪
        private string TB1;//个人特点
        private string TB2;//个性简介
        private string s_User;//个人会员登陆名

        protected void Page_Load(object sender, EventArgs e)
        {
            MyUserLogin();//判断是否正常登陆用户
            s_User = Server.UrlDecode(Request.Cookies["User"]["name"]);
            using (SqlDataReader dr = MyDataReader("select * from Person_Basemeans where pname='" + SqlText(s_User) + "'"))
            {
                // With no Person_Basemeans row, the completeness check is skipped.
                if (dr.Read())
                {
                    if (string.IsNullOrEmpty(dr["realname"].ToString()) || string.IsNullOrEmpty(dr["studyhis"].ToString()) || string.IsNullOrEmpty(dr["nengli"].ToString()) || string.IsNullOrEmpty(dr["workhis"].ToString()) || string.IsNullOrEmpty(dr["personintro"].ToString()))
                    {
                        JsWindows("请确认填写完整您的基本资料。", "reg_Basemeans.aspx#jyjl");
                        return;
                    }
                }
            }
            if (!IsPostBack && q("Action") == "Edit")
            {
                string id = q("id");
                // A non-numeric id makes Convert.ToInt32 throw, and a missing row makes Rows[0]
                // throw.
                DataRow m = MyDataSet("select * from [WillJob] where id=" + Convert.ToInt32(id) + "", "edittb").Tables["edittb"].Rows[0];
                Jobtext = m["JobPostText"].ToString();
                Fromtext = m["JobFromText"].ToString();
                DropDownList1.SelectedValue = m["JobType"].ToString();
                DropDownList4.SelectedValue = m["JobMoney"].ToString();
                // HtmlDecode undoes the HtmlEncode applied when the texts are saved, so the boxes
                // show the original characters.
                TextBox1.Text = Server.HtmlDecode(m["JobAsk"].ToString());
                TextBox2.Text = Server.HtmlDecode(m["Jobelcet"].ToString());
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            D1 = DropDownList1.SelectedValue;
            string[] arrD2, arrD3;
            #region D2,D3没做修改的话 就获取变量
            //D2是指求职地点
            if (q("Action") != "Edit")
            {
                //D2根据逗号切割字符 
                arrD2 = Request["workadd"].Split(',');//数据库求职地点
                // workadd is expected as "name,id"; for example, "CityA,12" gives D2 "CityA" and
                // D2ID "12". An empty name part is rejected, and a value with no comma makes
                // arrD2[1] throw.
                if (arrD2[0] == "")
                {
                    Label1.Text = "请选择工作地点，具体到市！";
                    return;
                }
                D2ID = arrD2[1];
                D2 = arrD2[0];
                //D3是指求职岗位
                string d3keyword = MyFormatstr(Request["keyword"]);
                // When keyword is not the literal 自定义岗位名, the typed keyword becomes the post name.
                // Its id comes from the second part of position, which must then be non-empty.
                if (d3keyword != "自定义岗位名")
                {
                    if (Request["position"] != "")
                    {
                        D3 = Request["position"].Split(',')[1];
                        D3Text = d3keyword;
                    }
                    else
                    {
                        Label1.Text = "自定义岗位请输入所属大类";
                        return;
                    }
                }
                else
                {
                    // Otherwise both the post name and its id come from position in the same
                    // "name,id" form as workadd.
                    arrD3 = Request["position"].Split(',');
                    if (arrD3[0] == "")
                    {
                        Label1.Text = "请选择您最感兴趣的工作岗位";
                        return;
                    }
                    D3 = arrD3[1];
                    // Only this branch doubles quotes in D3Text; the other branch keeps
                    // MyFormatstr's output as is.
                    D3Text = SqlText(arrD3[0]);
                }
            }
            #endregion
            D4 = DropDownList4.SelectedValue;
            TB1 = Server.HtmlEncode(MyFormatstr(TextBox1.Text));
            TB2 = Server.HtmlEncode(MyFormatstr(TextBox2.Text));
            // ToShortDateString follows the server's current culture, and the result is stored as
            // text in AddTime.
            string NowTime = DateTime.Now.ToShortDateString();
            // Rows[0] throws if the profile row is missing, so the profile must exist before
            // saving.
            DataRow m2 = MyDataSet("select [realname],[sex],[Year],[study],[studylevel] from [Person_Basemeans] where pname='" + SqlText(s_User) + "'", "tb1").Tables["tb1"].Rows[0];
            string s_realname = m2[0].ToString();
            string s_sex = m2[1].ToString();
            string s_Year = m2[2].ToString();
            string s_study = m2[3].ToString();
            string s_studylevel = m2[4].ToString();
            try
            {
                if (q("Action") == "Edit")
                {
                    string id = q("id");
                    // The WHERE clause also requires pname to match, so an id belonging to another
                    // member updates no row.
                    MysqlExecute("update [WillJob] set JobType='" + D1 + "',JobMoney='" + D4 + "',JobAsk='" + TB1 + "',Jobelcet='" + TB2 + "',AddTime='" + NowTime + "',psex='" + s_sex + "',pyear='" + s_Year + "',pstudy='" + s_study + "',pstudylevel='" + s_studylevel + "',prealname='" + s_realname + "' where id=" + Convert.ToInt32(id) + " and pname='" + SqlText(s_User) + "'");
                    JsWindows("个人求职意向修改成功", "WillJobManage.aspx");
                }
                else
                {
                    // New rows start with the status literal '推荐意向'.
                    string mysql = "insert into [WillJob] (pname,Jobtype,JobFrom,JobFromText,JobPost,JobPostText,JobMoney,JobAsk,Jobelcet,AddTime,psex,pyear,pstudy,pstudylevel,prealname,status) values ('" + SqlText(s_User) + "','" + D1 + "','" + SqlText(D2ID) + "','" + SqlText(D2) + "','" + SqlText(D3) + "','" + D3Text + "','" + D4 + "','" + TB1 + "','" + TB2 + "','" + NowTime + "','" + s_sex + "','" + s_Year + "','" + s_study + "','" + s_studylevel + "','" + s_realname + "','推荐意向')";
                    MysqlExecute(mysql);
                    JsWindows("个人求职意向添加成功", "WillJobManage.aspx");
                }
            }
            catch { Label1.Text = "系统出错，请联系管理员"; }
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal; null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
