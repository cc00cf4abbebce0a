/*
 * Backs the admin mail page: bulk sends to one user group, sends to a single address list, edits
 * SMTP settings and saves the four mail template files. An EmailConfig instance holds the SMTP
 * values, the templates, and the Title and Body used by sendAllEmail. Page_Load checks permission
 * 32_0 and, on first load, copies the config and templates into the form. Button2_Click and
 * recover_outtime_Click1 only gather addresses into text boxes. Button1_Click and
 * Single_Button2_Click do the actual sending and report any failure text that sendAllEmail
 * returns.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ClassLibrary1;
using System.IO;
using System.Text;

namespace BrivaNor.Admin
{
    ///<summary>
    /// -后台邮件管理
    ///<summary>
    public class Admin_Email : Class1
    {
        /// <summary>
        /// Created anew for each request, so handlers set Title and Body on it just before calling
        /// sendAllEmail.
        /// </summary>
        ClassLibrary1.EmailConfig emaiConfig = new EmailConfig();

        protected HtmlForm form1;
        protected RadioButtonList RadioButtonList1;
        protected TextBox All_SendText;
        protected HtmlTextArea FreeTextBox1;
        protected Button Button1;
        protected Button Button2;
        protected TextBox select_time;
        protected Button recover_outtime;
        protected TextBox TextBox1;
        protected TextBox Single_SendText;
        protected HtmlTextArea FreeTextBox2;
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

        protected void Page_Load(object sender, System.EventArgs e)
        {
            AdminLogin();
            BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
            String admin_name = Request.Cookies["AdminUser"].Values["name"];
            // A true result for code 32_0 shows NoPurview and stops the load before any config is
            // read.
            if (CA.Exists_Purview(admin_name, "32_0"))
            {
                NoPurview();
                return;
            }
            if (!IsPostBack)
            {
                // Without the config file, an alert sends the admin away and the SMTP boxes stay
                // empty. The template check below still runs.
                if (!System.IO.File.Exists(emaiConfig.FILE))
                {
                    JsWindows("配置文件Email.Config不存在，请检查网站文件完整性，或重新下载官方最新版本", "Admin_Index_Right.aspx");
                }
                else
                {
                    this.SMTP_IP.Text = emaiConfig.SMTP;
                    this.SMTP_POST.Text = emaiConfig.POST;
                    this.Send_User.Text = emaiConfig.USER;
                    this.Send_Pwd.Text = emaiConfig.PASS;
                    this.CheckBoxList1.SelectedValue = emaiConfig.SSL;
                }

                // The templates are only copied into the form when the /HTML/Email folder exists
                // under the site root.
                if (System.IO.Directory.Exists(Server.MapPath("/HTML/Email")))
                {
                    this.regtoCompany.Text = emaiConfig.Emailtext_C;
                    this.regtoPerson.Text = emaiConfig.Emailtext_P;
                    this.ctop.Text = emaiConfig.Emailtext_CtoP;
                    this.ptoc.Text = emaiConfig.Emailtext_PtoC;
                }
                else
                {
                    JsWindows("未找到指定的邮件模板文件。请联系官方客服！", "Admin_Index_Right.aspx");
                }
            }
        }

        protected void Button1_Click(object sender, System.EventArgs e)
        {
            string sql = "";
            // Each radio value picks one address column from one table; the first column of each
            // row is used as the recipient below.
            switch (this.RadioButtonList1.SelectedValue)
            {

                case "Email_Company":
                    sql = "select qyemail from Company_Basemeans";
                    break;
                case "Email_Person":
                    sql = "select email from Person_Basemeans";
                    break;
                case "Email_Admin":
                    sql = "select email from Admin_Login";
                    break;
                default:
                    JsWindows("选择发送时，出现异常错误！", Request.Url.Authority);
                    break;
            }

            // Each row's first column is used as one recipient address.
            System.Data.DataTable dt = emailTable(sql);

            // Starts as null; in C#, null + string yields the string, so failures build up without
            // an initial value and aa stays null when every send succeeds.
            string aa = null;
            // Title and Body are set once before the loop, so every recipient gets the same
            // message.
            this.emaiConfig.Title = this.All_SendText.Text;
            this.emaiConfig.Body = this.FreeTextBox1.Value;
            foreach (System.Data.DataRow row in dt.Rows)
            {
                // Empty addresses are skipped. A non-empty return from sendAllEmail is treated as
                // an error message and added to aa.
                if (row[0] != null && row[0].ToString() != "")
                {
                    string result = this.emaiConfig.sendAllEmail(row[0].ToString());
                    if (!string.IsNullOrEmpty(result))
                    {
                        aa += result;
                    }
                }
            }
            if (string.IsNullOrEmpty(aa))
            {
                JsWindows("OK", "Admin_Email.aspx");
            }
            else
            {
                JsWindows("发送失败。" + aa, "Admin_Email.aspx");
            }
        }
        /// <summary>
        /// Uses the same group queries as Button1_Click, but only lists the addresses in
        /// FreeTextBox1 instead of sending.
        /// </summary>
        protected void Button2_Click(object sender, System.EventArgs e)
        {
            System.String sql = null;
            switch (this.RadioButtonList1.SelectedValue)
            {
                case "Email_Company":
                    sql = "select qyemail from Company_Basemeans";
                    break;
                case "Email_Person":
                    sql = "select email from Person_Basemeans";
                    break;
                case "Email_Admin":
                    sql = "select email from Admin_Login";
                    break;
                default:
                    JsWindows("选择发送时，出现异常错误！", Request.Url.Authority);
                    break;
            }
            this.FreeTextBox1.Value = "";
            System.Data.DataTable dt = this.emailTable(sql);
            foreach (System.Data.DataRow row in dt.Rows)
            {
                if (row[0] != null && row[0].ToString() != "")
                {
                    this.FreeTextBox1.Value += row[0].ToString() + ",";
                }
            }
        }
        /// <summary>
        /// Sends to the whole trimmed text of TextBox1, which may be the comma-separated list that
        /// recover_outtime_Click1 puts there.
        /// </summary>
        protected void Single_Button2_Click(object sender, System.EventArgs e)
        {
            this.emaiConfig.Title = this.Single_SendText.Text;
            this.emaiConfig.Body = this.FreeTextBox2.Value;
            string Sing_aa = this.emaiConfig.sendAllEmail(this.TextBox1.Text.Trim());
            if (System.String.IsNullOrEmpty(Sing_aa))
            {
                JsWindows("发送成功", "Admin_Email.aspx");
            }
            else
            {
                JsWindows("发送失败。" + Sing_aa, "Admin_Email.aspx");
            }
        }
        /// <summary>
        /// Copies the form into the config; saveXML reports success as a bool, which picks the
        /// message shown.
        /// </summary>
        protected void Email_Setting_Click(object sender, System.EventArgs e)
        {
            this.emaiConfig.SMTP = this.SMTP_IP.Text;
            this.emaiConfig.POST = this.SMTP_POST.Text;
            this.emaiConfig.USER = this.Send_User.Text;
            this.emaiConfig.PASS = this.Send_Pwd.Text;
            this.emaiConfig.SSL = this.CheckBoxList1.SelectedValue;
            if (this.emaiConfig.saveXML())
            {
                JsWindows("配置文件修改成功。", "Admin_Email.aspx");
            }
            else
            {
                JsWindows("配置文件修改失败。", "Admin_Email.aspx");
            }
        }
        /// <summary>
        /// Lists companies whose up_time is older than the given number of days, so an admin can
        /// then mail them through Single_Button2_Click.
        /// </summary>
        protected void recover_outtime_Click1(object sender, System.EventArgs e)
        {
            int days;
            if (int.TryParse(this.select_time.Text, out days))
            {
                System.String sql;
                System.String email = null;
                // Example: 30 entered today gives a cutoff 30 days back; a negative number moves
                // the cutoff into the future.
                System.DateTime dt1 = System.DateTime.Now.AddDays(-days);
                // The cutoff is written with DateTime.ToString(), so its text format follows the
                // server's current culture.
                sql = "select qyemail from Company_Basemeans where up_time < '" + dt1.ToString() + "'";
                System.Data.DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(System.Data.CommandType.Text, sql, null);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        System.String emailStr = dt.Rows[i]["qyemail"].ToString();
                        if (emailStr != "")
                        {
                            email += emailStr + ",";
                        }
                    }
                    this.TextBox1.Text = email;
                }
                else
                {
                    this.TextBox1.Text = "暂无信息，您的站点人气很旺啊！";
                }
            }
            else
            {
                JsWindows("请输入数字", "");
                return;
            }
        }
        /// <summary>
        /// Overwrites the four template files (append is false) with the trimmed box contents, in
        /// the system default encoding.
        /// </summary>
        protected void emailtext_Click(object sender, System.EventArgs e)
        {
            String path1 = Server.MapPath("/HTML/Email/regC.txt");
            String path2 = Server.MapPath("/HTML/Email/regP.txt");
            String path3 = Server.MapPath("/HTML/Email/ctop.txt");
            String path4 = Server.MapPath("/HTML/Email/ptoc.txt");
            System.IO.StreamWriter sw = new System.IO.StreamWriter(path1, false, System.Text.Encoding.Default);
            sw.Write(regtoCompany.Text.Trim());
            sw.Close();

            System.IO.StreamWriter sw1 = new System.IO.StreamWriter(path2, false, System.Text.Encoding.Default);
            sw1.Write(regtoPerson.Text.Trim());
            sw1.Close();
            System.IO.StreamWriter sw2 = new System.IO.StreamWriter(path3, false, System.Text.Encoding.Default);
            sw2.Write(ctop.Text.Trim());
            sw2.Close();
            System.IO.StreamWriter sw3 = new System.IO.StreamWriter(path4, false, System.Text.Encoding.Default);
            sw3.Write(ptoc.Text.Trim());
            sw3.Close();
        }
        /// <summary>
        /// Returns the first table of the data set that MyDataSet builds under the name "email".
        /// </summary>
        protected System.Data.DataTable emailTable(System.String sql)
        {
            return MyDataSet(sql, "email").Tables[0];
        }
    }
}
