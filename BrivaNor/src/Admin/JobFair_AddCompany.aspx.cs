/*
 * Adds, edits or deletes one company entry in the JobFair_Company table, tied to a job fair chosen
 * from a drop-down list. Page_Load checks the zhAdd permission on every request and handles
 * Action=Del on the first request. Otherwise it fills the fair list and, when the id matches a
 * row, the form. The click handler builds a single UPDATE or INSERT from the form with single
 * quotes doubled, then sends the admin back to that fair's company list.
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
using System.Security.Cryptography;
using ClassLibrary1;
using BrivaNor.Code;
using BrivaNor.Admin;
namespace BrivaNor.Admin
{
    public partial class JobFair_AddCompany : Class1
    {
        
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        

        String session;

        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected DropDownList DropDownList1;
        protected TextBox TextBox4;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox TextBox6;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox TextBox7;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox TextBox2;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected HtmlInputCheckBox Checkbox1;
        protected Button LookCode_Button;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"];
            // Unlike the checks inside the IsPostBack block, this one also runs on postbacks, so
            // the save button requires zhAdd as well.
            if (CA.Exists_Purview(session, "zhAdd"))
            {
                NoPurview();
                return;
            }




            if (!IsPostBack)
            {
                string action = q("Action");
                int id;
                // TryParse leaves id at 0 when the query value is missing or not a number, so the
                // delete and the select below only ever see an integer.
                int.TryParse(q("id"), out id);
                if (action == "Del")
                {
                    if (CA.Exists_Purview(session, "zhDel"))
                    {
                        NoPurview();
                        return;
                    }
                    // Deleting needs both zhAdd and zhDel, and it returns before the list and the
                    // form are bound.
                    MysqlExecute("delete from JobFair_Company where id='" + id + "'");
                    JsWindows("删除成功", "JobFair_Company.aspx");
                    return;
                }



                DropDownList1.DataSource = DbHelper.ExecuteTable(CommandType.Text, "select id,title from JobFair", null).DefaultView;
                DropDownList1.DataTextField = "title";
                DropDownList1.DataValueField = "id";
                DropDownList1.DataBind();
                // The type query value preselects the fair. The list is bound first so that this
                // value can match one of its items.
                DropDownList1.SelectedValue = q("type");

                // When no row matches, for example id 0 when adding, Read returns false and the
                // form stays empty.
                using (SqlDataReader read = MyDataReader("select * from JobFair_Company where id='" + id + "'"))
                {
                    if (read.Read())
                    {
                        TextBox1.Text = read["zwid"].ToString();
                        TextBox4.Text = read["qyName"].ToString();
                        TextBox6.Text = read["lxr"].ToString();
                        TextBox7.Text = read["mobile"].ToString();
                        TextBox2.Text = read["zpzw"].ToString();
                        // Only the stored text "0" leaves the box unchecked; any other value
                        // checks it.
                        if (read["ispast"].ToString() == "0")
                        {
                            Checkbox1.Checked = false;
                        }
                        else { Checkbox1.Checked = true; }
                    }

                }
                
                

            }
        }


        protected void LookCode_Button_Click(object sender, EventArgs e)
        {

            string sqlstr , zwid, ccid, ccName, qyName, lxr, mobile, zpzw,ispast;

            ispast = "0";
            // Each value has its single quotes doubled, so O'Neil becomes O''Neil, which the SQL
            // string literal reads back as one quote.
            zwid = TextBox1.Text.Trim().Replace("'", "''");
            ccid = DropDownList1.SelectedValue.Replace("'", "''");
            ccName = DropDownList1.SelectedItem.Text.Replace("'", "''");
            qyName = TextBox4.Text.Trim().Replace("'", "''");
            lxr = TextBox6.Text.Trim().Replace("'", "''");
            mobile = TextBox7.Text.Trim().Replace("'", "''");
            zpzw = TextBox2.Text.Trim().Replace("'", "''");

            

            
            // ispast starts as "0" and becomes "1" only when the box is checked.
            if (Checkbox1.Checked == true)
            {
                ispast = "1";
            }

            if (q("Action") == "Edit")
            {
                int id;
                int.TryParse(q("id"), out id);
                // Editing also resets addtime to the current database time through getdate().
                sqlstr = "update JobFair_Company set zwid='" + zwid + "',ccid='" + ccid + "',ccName='" + ccName + "',qyName='" + qyName + "',lxr='" + lxr + "',mobile='" + mobile + "',zpzw='" + zpzw + "',isPast='" + ispast + "',addtime=getdate() where id='" + id + "'";
            }
            else
            {
                // No column list is given, so these nine values must follow the order of the
                // table's columns.
                sqlstr = "insert into JobFair_Company values ('" + zwid + "','" + ccid + "','" + ccName + "','" + qyName + "','" + lxr + "','" + mobile + "','" + zpzw + "','" + ispast + "',getdate())";
            }
            try
            {
                MysqlExecute(sqlstr);
                // On success the admin goes to the company list of the selected fair, ccid. A
                // failure shows only the exception message.
                JsWindows("操作完成", "JobFair_Company.aspx?id=" + ccid);
            }
            catch (Exception err)
            {
                JsWindows(err.Message);
            }
            


        }
    }
}
