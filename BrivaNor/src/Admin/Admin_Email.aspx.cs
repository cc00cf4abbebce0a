/*
 * Admin page for mass and single email, SMTP settings, and four email template text files. On
 * every request, Page_Load checks the admin's purview. On the first load it copies the SMTP
 * settings and template texts from an EmailConfig instance into the form, showing a JsWindows
 * message if the config file or the /HTML/Email folder is missing. Button1_Click and Button2_Click
 * pick an address query from the recipient radio list: the first sends the message to each
 * address, and the second lists the addresses in the message box. recover_outtime_Click1 fills
 * TextBox1 with addresses of inactive companies, Single_Button2_Click sends to whatever TextBox1
 * holds, Email_Setting_Click saves SMTP settings, and emailtext_Click overwrites the template
 * files.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using ClassLibrary1;//额外的类
using BrivaNor.Code;
using System.IO;
using System.Text;
using System.Web.Configuration;

namespace BrivaNor.Admin
{
    public class Admin_Email : Class1
    {
        /// <summary>
        /// A new instance per request; Title and Body are set on it right before each send.
        /// </summary>
        BrivaNor.BLL.Email.EmailConfig emaiConfig = new BrivaNor.BLL.Email.EmailConfig();

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected RadioButtonList RadioButtonList1;
        protected TextBox All_SendText;
        protected System.Web.UI.HtmlControls.HtmlTextArea FreeTextBox1;
        protected Button Button1;
        protected Button Button2;
        protected TextBox select_time;
        protected Button recover_outtime;
        protected TextBox TextBox1;
        protected TextBox Single_SendText;
        protected System.Web.UI.HtmlControls.HtmlTextArea FreeTextBox2;
        protected Button Single_Button2;
        protected TextBox SMTP_IP;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox SMTP_POST;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox Send_User;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox Send_Pwd;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RadioButtonList CheckBoxList1;
        protected Button Email_Setting;
        protected TextBox regtoCompany;
        protected TextBox regtoPerson;
        protected TextBox ptoc;
        protected TextBox ctop;
        protected Button emailtext;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // The purview check sits outside the IsPostBack test, so it also runs before every
            // button handler.
            BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
            string sessionV = Request.Cookies["AdminUser"].Values["name"];
            if (CA.Exists_Purview(sessionV, "32_0")) { NoPurview(); return; }//权限不存在
            //-------------
            if (!IsPostBack)//初始不重载
            {
                // Without the config file, the form fields are left empty, but the template folder
                // is still checked below.
                if (!File.Exists(emaiConfig.FILE))
                {
                    JsWindows("配置文件Email.Config不存在，请检查网站文件完整性，或重新下载官方最新版本", "Admin_Index_Right.aspx");
                }
                else
                {
                    //===widgets管理初始化
                    SMTP_IP.Text = emaiConfig.SMTP;
                    SMTP_POST.Text = emaiConfig.POST;
                    Send_User.Text = emaiConfig.USER;
                    Send_Pwd.Text = emaiConfig.PASS;
                    // SSL is stored as a string that must match one of the radio list's values.
                    CheckBoxList1.SelectedValue = emaiConfig.SSL;
                }
                //======================
                //===添加个参数，允许站长直接修改邮件模板

                if (Directory.Exists(Server.MapPath("/HTML/Email")))
                {
                    regtoCompany.Text = emaiConfig.Emailtext_C;
                    regtoPerson.Text = emaiConfig.Emailtext_P;
                    ctop.Text = emaiConfig.Emailtext_CtoP;
                    ptoc.Text = emaiConfig.Emailtext_PtoC;
                }
                else
                {
                    JsWindows("未找到指定的邮件模板文件。请联系官方客服！", "Admin_Index_Right.aspx");
                    return;
                }


            }//======结束初始不重载
        }





        /// <summary>
        /// 按类型发送Email
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            //判断发送对象
            string email_sql = "";//追加的查询对象
            // Each recipient type maps to a one-column query; the loop below reads only column 0.
            switch (RadioButtonList1.SelectedValue)
            {
                //企业
                case "Email_Company":
                    email_sql = "select qyemail from Company_Basemeans";
                    break;
                //个人
                case "Email_Person":
                    email_sql = "select email from Person_Basemeans";
                    break;
                //管理员
                case "Email_Admin":
                    email_sql = "select email from Admin_Login";
                    break;
                // In this branch email_sql stays empty and the method still goes on to emailTable
                // after the message.
                default: JsWindows("选择发送时，出现异常错误！", "http://www.jobsite.example"); break;
            }//============
            DataTable dt = emailTable(email_sql);
            string email_message = null; ;

            // Title and Body are set once, so every recipient gets the same message.
            emaiConfig.Title = All_SendText.Text;
            emaiConfig.Body = FreeTextBox1.Value;

            foreach (DataRow row in dt.Rows)
            {
                // A database null reaches here as DBNull, whose ToString is "", so it is skipped
                // as well.
                if (row[0] == null || row[0].ToString() == "")
                {
                    continue;
                }//对象不存在
                else email_message += emaiConfig.sendAllEmail(row[0].ToString());//获取返回字符串
            }
            // Success is reported only if all sends returned null or empty.
            if (string.IsNullOrEmpty(email_message))
            {
                JsWindows("OK", "Admin_Email.aspx");
                return;
            }
            else
            {
                JsWindows("发送失败。" + email_message, "Admin_Email.aspx");
                return;
            }
        }

        /// <summary>
        /// 按类型输出到邮件框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button2_Click(object sender, EventArgs e)
        {
            //判断发送对象
            string email_sql = null;//追加的查询对象
            switch (RadioButtonList1.SelectedValue)
            {
                //企业
                case "Email_Company":
                    email_sql = "select qyemail from Company_Basemeans";
                    break;
                //个人
                case "Email_Person":
                    email_sql = "select email from Person_Basemeans";
                    break;
                //管理员
                case "Email_Admin":
                    email_sql = "select email from Admin_Login";
                    break;
                default: JsWindows("选择发送时，出现异常错误！", "http://www.jobsite.example"); break;
            }//============
            // Cleared first so repeated clicks don't append to the previous list.
            FreeTextBox1.Value = "";//先清空
            DataTable dt = emailTable(email_sql);
            foreach (DataRow row in dt.Rows)
            {
                if (row[0] == null || row[0].ToString() == "") continue;//对象不存在
                else FreeTextBox1.Value += row[0] + ",";
            }
        }

        /// <summary>
        /// 回收15天没来过的企业
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void recover_outtime_Click1(object sender, EventArgs e)
        {
            int days;
            // Requires an integer; e.g. 15 gives a cutoff of now minus 15 days, and a negative
            // number puts the cutoff in the future.
            if (select_time.Text != "" && int.TryParse(select_time.Text, out days))
            {
                string sql;
                string email_message = null;
                DateTime outtime = DateTime.Now.AddDays(-days);
                // The cutoff is written with DateTime's default culture format inside quotes, so
                // the database must be able to parse that text.
                sql = "select qyemail from Company_Basemeans where up_time < '" + outtime + "'";

                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, null);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string tmp_email = dt.Rows[i]["qyemail"].ToString();
                        if (tmp_email != "")
                        {
                            // email_message starts as null; concatenating null with a string
                            // yields the string, so the first address needs no special case.
                            email_message = email_message + tmp_email + ",";
                        }
                    }
                    TextBox1.Text = email_message;
                }
                else
                {
                    TextBox1.Text = "暂无信息，您的站点人气很旺啊！";
                }
            }
            else
            {
                // The redirect target is empty.
                JsWindows("请输入数字", "");
            }
        }



        /// <summary>
        /// 单人发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Single_Button2_Click(object sender, EventArgs e)
        {
            emaiConfig.Title = Single_SendText.Text;
            emaiConfig.Body = FreeTextBox2.Value;
            // The whole trimmed TextBox1 text is passed as one argument, e.g. the comma list left
            // by recover_outtime_Click1.
            string email_message = emaiConfig.sendAllEmail(TextBox1.Text.Trim());
            if (string.IsNullOrEmpty(email_message))
            {
                JsWindows("发送成功", "Admin_Email.aspx");
                return;
            }
            else
            {
                JsWindows("发送失败。" + email_message, "Admin_Email.aspx");
                return;
            }
        }

        /// <summary>
        /// C#编写的修改Email.Config的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Email_Setting_Click(object sender, EventArgs e)
        {
            emaiConfig.SMTP = SMTP_IP.Text;
            emaiConfig.POST = SMTP_POST.Text;
            emaiConfig.USER = Send_User.Text;
            emaiConfig.PASS = Send_Pwd.Text;
            emaiConfig.SSL = CheckBoxList1.SelectedValue;

            // saveXML reports success as a bool, which picks the message shown.
            if (emaiConfig.saveXML())
            {
                JsWindows("配置文件修改成功。", "Admin_Email.aspx");
                return;
            }
            else
            {
                JsWindows("配置文件修改失败。", "Admin_Email.aspx");
                return;
            }

        }


        #region 发送单一Class.Account {Email}公用方法
        /// <summary>
        /// 要发送的邮箱列表
        /// </summary>
        /// <param name="sql"></param>
        protected DataTable emailTable(string sql)
        {
            // Returns the first table of the result; it is used by both the send and list
            // handlers.
            return MyDataSet(sql, "email").Tables[0];
        }
        #endregion




        /// <summary>
        /// 修改邮件模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void emailtext_Click(object sender, EventArgs e)
        {
            // The four fixed template files; they are the same names under the folder Page_Load
            // checks.
            string fileC = Server.MapPath("/HTML/Email/regC.txt");
            string fileP = Server.MapPath("/HTML/Email/regP.txt");
            string fileCtoP = Server.MapPath("/HTML/Email/ctop.txt");
            string filePtoC = Server.MapPath("/HTML/Email/ptoc.txt");
            StreamWriter sw;
            // false means the file is overwritten rather than appended to; Encoding.Default is the
            // system code page.
            sw = new StreamWriter(fileC, false, Encoding.Default);
            sw.Write(regtoCompany.Text.Trim());
            sw.Close();

            sw = new StreamWriter(fileP, false, Encoding.Default);
            sw.Write(regtoPerson.Text.Trim());
            sw.Close();

            sw = new StreamWriter(fileCtoP, false, Encoding.Default);
            sw.Write(ctop.Text.Trim());
            sw.Close();

            sw = new StreamWriter(filePtoC, false, Encoding.Default);
            sw.Write(ptoc.Text.Trim());
            // No message is shown after saving, and the page simply re-renders.
            sw.Close();
        }




    }
}
