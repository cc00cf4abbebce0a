/*
 * Lets the logged-in school account add or edit a graduate record in the School_Student table. On
 * the first request, FillData sets up the city and position pickers and, for Action=Edit, loads
 * the record into the form. btn_submit_Click first requires a choice in both pickers and dates
 * that parse. It then runs each text value through StrEncode.FormatStr and builds an UPDATE or
 * INSERT statement as a string for DbHelper.ExecuteNonQuery. The account username is stored in
 * both the slname and email columns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.School;

using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.Dictionary.Enums;

namespace BrivaNor.School.Account
{
    public class AddStudent : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected LeftMenu LeftMenu1;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.TextBox birthday;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected System.Web.UI.WebControls.TextBox bytime;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected BrivaNor.UC.Ctrls.PopDivSelecter DDL_City;
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.WebControls.TextBox TextBox4;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.TextBox xlText;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
        protected System.Web.UI.WebControls.DropDownList DropDownList2;
        protected BrivaNor.UC.Ctrls.PopDivSelecter DDL_Post;
        protected System.Web.UI.WebControls.TextBox zycjText;
        protected System.Web.UI.WebControls.TextBox sxqkText;
        protected System.Web.UI.WebControls.TextBox zsText;
        protected System.Web.UI.WebControls.TextBox xypyText;
        protected System.Web.UI.WebControls.TextBox TextBox5;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.Label l_email;
        protected System.Web.UI.WebControls.TextBox TextBox7;
        protected System.Web.UI.WebControls.LinkButton btn_submit;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Login is enforced on every request before the form is filled or saved.
            BrivaNor.BLL.School.Account.CheckLogin();
            if (!this.Page.IsPostBack)
            {
                FillData();
            }
        }
   
        //====================================实现方法 开始===========================
  
        /// <summary>
        /// 页面数据初始化
        /// </summary>
        private void FillData()
        {
            // The city picker uses the City dictionary in grouped view and allows a single
            // selection, because the click handler reads only one SelectItem from it.
            DDL_City.DictionaryType = BrivaNor.Model.Dictionary.Enums.DictionaryType.City;
            DDL_City.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_City.MaxSelectedItemsNum = 1;
        
            // The position picker uses the same single-selection grouped setup, drawn from the
            // Position dictionary.
            DDL_Post.DictionaryType = BrivaNor.Model.Dictionary.Enums.DictionaryType.Position;
            DDL_Post.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_Post.MaxSelectedItemsNum = 1;

            if (Request.QueryString["Action"] =="Edit")
            {
                // A missing id becomes 0, and non-numeric text throws FormatException.
                int id = Convert.ToInt32(Request.QueryString["id"]);
                string slname = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
                // The record is looked up by id and current username. When it returns null, the
                // form stays blank and l_email is not set.
                DataRow dr = BrivaNor.BLL.School.Student.Get(id, slname);
                if (dr == null) return;
                l_email.Text = slname;
                TextBox1.Text = dr["name"].ToString();
                // The stored sex and money values must match an item value in their DropDownLists;
                // otherwise the SelectedValue setter throws ArgumentOutOfRangeException.
                DropDownList1.SelectedValue = dr["sex"].ToString();
                // Keeps the text before the first space, so a value such as "1990-5-1 0:00:00"
                // shows as "1990-5-1". The exact text depends on the server culture.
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
                TextBox7.Text = dr["dizhi"].ToString();
                // Each picker is restored from its stored text/ID pair, with the text as the
                // display text and the numeric ID as the value.
                DDL_City.SelectItem = new System.Web.UI.WebControls.ListItem(dr["workfromText"].ToString(), dr["workfromID"].ToString());
                DDL_Post.SelectItem = new System.Web.UI.WebControls.ListItem(dr["workText"].ToString(), dr["workID"].ToString());
            }
       
        }

        //====================================实现方法 结束-==========================

        protected void btn_submit_Click(object sender, EventArgs e)
        {
            // Both picker checks come before any conversion, so Convert.ToInt32 on the picker
            // values is reached only after both have non-blank text.
            if (DDL_City.SelectItem.Text.Trim() == "")
            {
                Js.RichJsWindows(this, "请选择期望地点");
                return;
            }
            if (DDL_Post.SelectItem.Text.Trim() == "")
            {
                Js.RichJsWindows(this, "请选择期望职位");
                return;
            }

            DateTime birthdayDate;
            DateTime bytimeDate;
    
            // Each date is parsed in its own try block so the message names the field that failed.
            // Convert.ToDateTime uses the current culture, and an empty box throws.
            try
            {
                birthdayDate = Convert.ToDateTime(birthday.Text.Trim());
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "出生日期格式不正确");
                return;
            }

            try
            {
                bytimeDate = Convert.ToDateTime(bytime.Text.Trim());
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "毕业格式不正确");
                return;
            }
            // Read once and used for both the slname key and the email column.
            string slname = BrivaNor.BLL.School.Account.GetCurrentUserUsername();

            string name = null;      
            string workfromName = null;
            string workName = null;    ;

            // Every text and list value goes through FormatStr before it is concatenated into SQL.
            // The two picker IDs are ints and are not passed through it.
            name = StrEncode.FormatStr(TextBox1.Text);
            string sex = StrEncode.FormatStr(DropDownList1.SelectedValue);
       
            string huji = StrEncode.FormatStr(TextBox3.Text);
            string zy = StrEncode.FormatStr(TextBox4.Text);
            string xl = StrEncode.FormatStr(xlText.Text);
            string money = StrEncode.FormatStr(DropDownList2.SelectedValue);
            string zxcj = StrEncode.FormatStr(zycjText.Text);
            string sxqk = StrEncode.FormatStr(sxqkText.Text);
            string zhengshu = StrEncode.FormatStr(zsText.Text);
            string xxpy = StrEncode.FormatStr(xypyText.Text);
            string lxdh = StrEncode.FormatStr(TextBox5.Text);
            string email = slname;
            string dizhi = StrEncode.FormatStr(TextBox7.Text);
            // Throws FormatException if the picker value is not numeric.
            int workfromID= Convert.ToInt32(DDL_City.SelectItem.Value);
             workfromName = StrEncode.FormatStr(DDL_City.SelectItem.Text);
            int workID = Convert.ToInt32(DDL_Post.SelectItem.Value);
            workName = StrEncode.FormatStr(DDL_Post.SelectItem.Text);

            #region 判断添加或者修改
            // Add or edit is decided from the query string again, not from anything kept by
            // FillData.
            if (Request.QueryString["Action"] == "Edit")
            {


                // The WHERE clause matches both slname and id, so only a row owned by the current
                // username changes. The id is converted again from the query string. Both DateTime
                // values are concatenated through their culture-dependent ToString, and addTime is
                // reset by getdate() on every edit.
                string strSql = "update School_Student set name='" +
                                                           name + "',sex='" +
                                                           sex + "',money='" +
                                                           money + "',birthday='" +
                                                           birthdayDate + "',xl='" +
                                                           xl + "',bytime='" +
                                                           bytimeDate + "',zy='" +
                                                           zy + "',huji='" +
                                                           huji + "',zxcj='" +
                                                           zxcj + "',sxqk='" +
                                                           sxqk + "',zhengshu='" +
                                                           zhengshu + "',xxpy='" +
                                                           xxpy + "',lxdh='" +
                                                           lxdh + "',email='" +
                                                           email + "',dizhi='" +
                                                           dizhi + "',addTime=getdate(),workfromID='" +
                                                           workfromID + "',workfromText='" +
                                                           workfromName + "',workID='" +
                                                           workID + "',workText='" +
                                                           workName + "'  where slname='" +
                                                           slname + "' and id=" +
                                                           Convert.ToInt32(Request.QueryString["id"]);

                    // The affected-row count is not checked; the message is shown after the call
                    // returns.
                    DbHelper.ExecuteNonQuery(strSql);
                    Js.RichJsWindows(this, "毕业生信息已经修改");
                
                }
                else
                {
                    // Lists 21 columns, and the values must follow this column order, not the
                    // UPDATE's order. There are 20 concatenated values followed by getdate() for
                    // addTime.
                    string strSql = "insert into School_Student (slname,name,sex,money,birthday,xl,bytime,zy,huji,workfromID,workfromText,workID,workText,zxcj,sxqk,zhengshu,xxpy,lxdh,email,dizhi,addTime) values('" +
                                                           slname + "','" +
                                                           name + "','" +
                                                           sex + "','" +
                                                           money + "','" +
                                                           birthdayDate + "','" +
                                                           xl + "','" +
                                                           bytimeDate + "','" +
                                                           zy + "','" +
                                                           huji + "','" +
                                                           workfromID + "','" +
                                                           workfromName + "','" +
                                                           workID + "','" +
                                                           workName + "','" +
                                                           zxcj + "','" +
                                                           sxqk + "','" +
                                                           zhengshu + "','" +
                                                           xxpy + "','" +
                                                           lxdh + "','" +
                                                           email + "','" +
                                                           dizhi + "',getdate())";
                    DbHelper.ExecuteNonQuery(strSql);
                    Js.RichJsWindows(this, "毕业生信息已经发布");

               
                }
                #endregion
            }

    }
}
