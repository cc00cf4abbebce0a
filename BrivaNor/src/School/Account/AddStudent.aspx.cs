/*
 * Lets a logged-in school account create a graduate record, or edit one of its own. Page_Load
 * checks the login, then calls FillData on the first request only. FillData sets up the region and
 * job selectors and, when the query string has Action=Edit, loads the row for the given id into
 * the form. btn_submit_Click validates the selectors and dates, builds SQL text from the form
 * values, and runs an UPDATE in edit mode or an INSERT otherwise.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.School;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.DAL.Basic;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.UC.Ctrls;

namespace BrivaNor.School.Account
{
    public partial class AddStudent : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs before any data access, on both first requests and postbacks.
            BLL.School.Account.CheckLogin();

            // Filling only on the first request keeps a postback from overwriting what the user
            // typed before the click handler reads it.
            if (!this.IsPostBack)
            {
                FillData();

            }
        }
        private void FillData()
        {

            // Each selector allows a single item, so SelectItem later holds exactly the one chosen
            // region or job.
            this.DDL_City.DictionaryType = BrivaNor.Model.Dictionary.Enums.DictionaryType.Region;
            this.DDL_City.ViewType = PopDivSelecterViewType.Group;
            this.DDL_City.MaxSelectedItemsNum = 1;

            this.DDL_Post.DictionaryType = BrivaNor.Model.Dictionary.Enums.DictionaryType.Job;
            this.DDL_Post.ViewType = PopDivSelecterViewType.Group;
            this.DDL_Post.MaxSelectedItemsNum = 1;
            if (Request.QueryString["Action"] == "Edit")
            {
               // Convert.ToInt32 turns a missing id into 0 and throws on non-numeric text.
               int id= Convert.ToInt32(Request.QueryString["id"]);
               string name = BLL.School.Account.GetCurrentUserUsername();
               // The current username is passed with the id. When no row comes back, the method
               // stops and leaves the form empty, with the selectors already set up.
               System.Data.DataRow dr = BrivaNor.BLL.School.Student.Get(id,name);
               if (dr == null) return;
               l_email.Text = name;
               this.TextBox1.Text = dr["name"].ToString();
               // Setting SelectedValue to a value not in the list makes the DropDownList throw, so
               // stored sex and money values must match the list items.
               this.DropDownList1.SelectedValue = dr["sex"].ToString();
               // Splitting on the first space drops the time part of the stored date text, so
               // "1990-05-01 00:00:00" becomes "1990-05-01".
               this.birthday.Text = dr["birthday"].ToString().Split(new char[] { ' ' })[0];
               this.bytime.Text = dr["bytime"].ToString().Split(new char[] { ' ' })[0];
               this.TextBox3.Text = dr["huji"].ToString();
               this.TextBox4.Text = dr["zy"].ToString();
               this.xlText.Text = dr["xl"].ToString();
               this.DropDownList2.SelectedValue = dr["money"].ToString();
               this.zycjText.Text = dr["zxcj"].ToString();
               this.sxqkText.Text = dr["sxqk"].ToString();
               this.zsText.Text = dr["zhengshu"].ToString();
               this.xypyText.Text = dr["xxpy"].ToString();
               this.TextBox5.Text = dr["lxdh"].ToString();
               this.TextBox7.Text = dr["dizhi"].ToString();
               this.DDL_City.SelectItem = new ListItem(dr["workfromText"].ToString(), dr["workfromID"].ToString());
               this.DDL_Post.SelectItem = new ListItem(dr["workText"].ToString(), dr["workID"].ToString());
            }

        }

        protected void btn_submit_Click(object sender, EventArgs e)
        {

            // An empty selector text means nothing was chosen, so the user gets an alert and
            // nothing is saved.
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

            DateTime bytime;
            DateTime birthday;

            // Birthday is checked first, so when both dates are bad only the birthday alert
            // appears. Empty text also fails here, because Convert.ToDateTime cannot parse it.
            try
            {
                birthday = Convert.ToDateTime(this.birthday.Text.Trim());

            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "出生日期格式不正确");
                return;
            }
            try
            {

                bytime = Convert.ToDateTime(this.bytime.Text.Trim());

            }
            catch (Exception)
            {

                Js.RichJsWindows(this, "毕业格式不正确");
                return;
            }

            string username = BLL.School.Account.GetCurrentUserUsername();
            // Doubling single quotes lets the name sit inside a quoted SQL literal, so O'Neil
            // becomes O''Neil. A null username becomes an empty string.
            string sqlUsername = (username ?? "").Replace("'", "''");


            string Name; string sex; string money; string xl;
            string helpboy = null; string RealloveMail = null;
            string name;
            Name = StrEncode.FormatStr(this.TextBox1.Text);
            sex = StrEncode.FormatStr(this.DropDownList1.SelectedValue);

            string huji = StrEncode.FormatStr(this.TextBox3.Text);
            string zy = StrEncode.FormatStr(this.TextBox4.Text);
            string wanted = StrEncode.FormatStr(this.xlText.Text);
            int workfromID;
            string workfromText=null;
            int  workid;
            string workText = null;
            money = StrEncode.FormatStr(this.DropDownList2.SelectedValue);

            helpboy = StrEncode.FormatStr(this.zycjText.Text);
            RealloveMail = StrEncode.FormatStr(this.sxqkText.Text);

            string zhengshu = StrEncode.FormatStr(this.zsText.Text);
            name = StrEncode.FormatStr(this.xypyText.Text);
            string compAddress = StrEncode.FormatStr(this.TextBox5.Text);
            // The email column receives the account username, not anything typed into the form.
            string compTel = sqlUsername;
            string contact_person = StrEncode.FormatStr(this.TextBox7.Text);

            // The selector values are converted with no try block, so an empty or non-numeric
            // value throws here.
            workfromID =Convert.ToInt32(this.DDL_City.SelectItem.Value);
            workfromText = StrEncode.FormatStr(this.DDL_City.SelectItem.Text);
            workid = Convert.ToInt32(this.DDL_Post.SelectItem.Value);
            workText = StrEncode.FormatStr(this.DDL_Post.SelectItem.Text);
            // In the UPDATE, the WHERE clause matches both id and slname, so only a row owned by
            // the logged-in account can change. int.Parse throws if id is missing. The dates go
            // into the SQL as DateTime.ToString text in the current culture, and addTime comes
            // from the server's getdate().
            if (Request.QueryString["Action"] == "Edit")
            {
                    DbHelper.ExecuteNonQuery("update School_Student set name='" + Name + "',sex='" + sex + "',money='" + money + "',birthday='" + birthday + "',xl='" + wanted + "',bytime='" + bytime + "',zy='" + zy + "',huji='" + huji + "',zxcj='" + helpboy + "',sxqk='" + RealloveMail + "',zhengshu='" + zhengshu + "',xxpy='" + name + "',lxdh='" + compAddress + "',email='" + compTel + "',dizhi='" + contact_person + "',addTime=getdate(),workfromID='" + workfromID + "',workfromText='" + workfromText + "',workID='" + workid + "',workText='" + workText + "'  where id='" + int.Parse(Request.QueryString["id"]) + "' and slname='" + sqlUsername + "'");

                Js.RichJsWindows(this, "毕业生信息已经修改");
            }
            else
            {

                // The INSERT sets slname to the username. That is the same key the edit branch
                // matches on, so the new record can be edited later from this account.
                DbHelper.ExecuteNonQuery("insert into School_Student (slname,name,sex,money,birthday,xl,bytime,zy,huji,workfromID,workfromText,workID,workText,zxcj,sxqk,zhengshu,xxpy,lxdh,email,dizhi,addTime) values('" + sqlUsername + "','" + Name + "','" + sex + "','" + money + "','" + birthday + "','" + wanted + "','" + bytime + "','" + zy + "','"+huji+"','" + workfromID + "','" + workfromText + "','" + workid + "','" + workText + "','" + helpboy + "','" + RealloveMail + "','" + zhengshu + "','" + name + "','" + compAddress + "','" + compTel + "','" + contact_person + "',getdate())");


                Js.RichJsWindows(this, "毕业生信息已经发布");
            }

        }
    }
}
