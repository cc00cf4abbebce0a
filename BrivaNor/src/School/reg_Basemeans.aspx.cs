/*
 * Lets the school named in the slname cookie view and save its School_Basemeans record. Page_Load
 * fills the form from the record on first load. Button1_Click reads the form back, then inserts a
 * new record when none exists for that name and updates the record otherwise. The lookups bind
 * @sllogname as a parameter, while the write is SQL text built from values passed through
 * MyFormatstr or SqlValue.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Code;
namespace BrivaNor.School
{
    /// <summary>
    /// 维护学校/机构的基本信息
    /// </summary>
    public partial class reg_Basemeans : Class1
    {
        //判断是否登录
        //显示用户的基本信息
        //保存资料
        BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        /// <summary>
        /// This reader is shared by both methods, and each using block disposes it before later
        /// steps run.
        /// </summary>
        private System.Data.SqlClient.SqlDataReader dr;
        public string slnameCookie;
        protected void Page_Load(object sender, EventArgs e)
        {
            // This stamps the request start time before the login check.
            HHLimit.Model_Time.StartTime = DateTime.Now;
            MySlLogin();
            // Button1_Click reads the cookie again, so each method keys its query on the current
            // cookie value.
            slnameCookie = Request.Cookies["slname"]["name"];
            if (!IsPostBack)
            {
                //读取数据
                using (dr = Code.DbHelper.ExecuteReader(CommandType.Text, "select * from [School_Basemeans] where sllogname=@sllogname", new System.Data.SqlClient.SqlParameter("@sllogname", slnameCookie ?? "")))
                {
                    if (dr.Read())
                    {
                        TextBox1.Text = dr["slname"].ToString();
                        // Setting SelectedValue to a value the list lacks throws, so stored
                        // slclass and slnum values must match the list items.
                        DropDownList1.SelectedValue = dr["slclass"].ToString();
                        DropDownList2.SelectedValue = dr["slnum"].ToString();
                        // Only the text before the first space is kept, which drops any time part
                        // of the stored value.
                        TextBox2.Text = dr["slcltime"].ToString().Split(' ')[0];
                        TextBox3.Text = dr["sljj"].ToString();
                        TextBox4.Text = dr["sllxr"].ToString();
                        TextBox5.Text =  dr["sldh"].ToString();
                        TextBox6.Text = dr["slemail"].ToString();
                        TextBox7.Text = dr["slwhere"].ToString();
                    }
                }
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            slnameCookie = Request.Cookies["slname"]["name"];
            string slname = MyFormatstr(TextBox1.Text.Trim());
            string slclass = DropDownList1.SelectedValue;
            string slnum = DropDownList2.SelectedValue;
            string slctime =  MyFormatstr(TextBox2.Text.Trim());
            string slfromID = null;
            string slfromName = null;
            // The hidden field holds "name,id": for "X,7", slfromName is X and slfromID is 7. When
            // the field is empty, both stay null.
            string workadd1 = workadd.Value;
            if (workadd1 != "")
            {
                slfromID = workadd1.Split(',')[1];
                slfromName = workadd1.Split(',')[0];
            }
            string jj = MyFormatstr(TextBox3.Text.Trim());
            string lxr = MyFormatstr(TextBox4.Text.Trim());
            string dh = MyFormatstr(TextBox5.Text.Trim());
            string email = MyFormatstr(TextBox6.Text.Trim());
            string swhere = MyFormatstr(TextBox7.Text.Trim());
            string isPast = "";
            // An application-wide PageisPast value of 是 marks the record approved, and any other
            // value marks it unapproved. The status is written only on insert, into vipIsPast.
            if (Application["PageisPast"].ToString() == "是")
            {
                isPast = "通过审核";
            }
            else
            {
                isPast = "未通过审核";
            }
            string insertsql="";
            // This is the same lookup as in Page_Load, and here it decides between insert and
            // update. The SQL runs only after this reader is disposed.
            using (dr = Code.DbHelper.ExecuteReader(CommandType.Text, "select * from [School_Basemeans] where sllogname=@sllogname", new System.Data.SqlClient.SqlParameter("@sllogname", slnameCookie ?? "")))
            {
                if (!dr.Read())
                {
                    // A null from SqlValue concatenates as an empty string, so a record created
                    // without a region stores '' in both region columns. New records start with
                    // lookCount 0 and the fixed imgIsPast text.
                    insertsql = "insert into [School_Basemeans] (sllogname ,slname ,slclass ,slnum ,slcltime ,slfromID ,slfromName ,sljj ,sllxr ,sldh ,slemail ,slwhere ,logTime, imgIsPast, vipIsPast,lookCount) values ('"
                        + SqlValue(slnameCookie) + "','" + slname + "','" + slclass + "','" + slnum + "','" + slctime + "','" + SqlValue(slfromID) + "','" + SqlValue(slfromName) + "','" + jj + "','" + lxr
                        + "','" + dh + "','" + email + "','" + swhere + "',getdate(),'申请图片招聘','"+ isPast + "','0')";
                }
                else
                {
                    string setstr = "";
                    // An empty region field keeps the stored slfromID and slfromName instead of
                    // blanking them.
                    if (workadd1 != "")
                    {
                        setstr = "slfromID='"+SqlValue(slfromID)+"',slfromName='"+SqlValue(slfromName)+"',";
                    }
                    insertsql = "update [School_Basemeans] set slname='" + slname + "',slclass='" + slclass 
                        + "',slnum='" + slnum + "',slcltime='" + slctime + "',"+ setstr + "sljj='" + jj
                        + "',sllxr='" + lxr + "',sldh='" + dh + "',slemail='" + email + "',slwhere='" + swhere + "',logTime=getdate() where sllogname='"+SqlValue(slnameCookie)+"'";
                }
            }
            MysqlExecute(insertsql);
            JsWindows("操作成功", "Manage.aspx");
        }

        /// <summary>
        /// Single quotes are doubled so the value can sit inside a quoted SQL literal, and null
        /// stays null.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
