/*
 * Shows and deletes the text log hacktxt.txt at the site root. The log is shown only when
 * Command.s_copyright() returns text without the character 未; otherwise a fixed notice takes its
 * place. A missing file shows a different notice.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using ClassLibrary1;
using HHLimit;
using BrivaNor.Code;
using BrivaNor.Model;
using BrivaNor.DAL;
namespace BrivaNor.Admin
{
    public class netHackPage : Class1
    {
        System.IO.StreamReader sr;
        /// <summary>
        /// sqStr starts as false on every request and is set only in Page_Load.
        /// </summary>
        public Boolean sqStr;

        protected HtmlForm form1;
        protected TextBox ycText;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // MapPath with a leading slash resolves from the site root, not from the application
            // folder.
            String usrFile = Server.MapPath("/hacktxt.txt");
            if (!Command.s_copyright().Contains("未"))
            {
                sqStr = true;
            }
            if (File.Exists(usrFile))
            {
                if (sqStr == true)
                {
                    sr = new StreamReader(usrFile, Encoding.UTF8);
                    ycText.Text = sr.ReadToEnd();
                    sr.Close();
                }
                else
                {
                    ycText.Text = "免费客户，暂无查看异常日志权利，感谢您对人才招聘系统的支持。";
                }
            }
            else
            {
                ycText.Text = "暂时没有异常上传日志。";
            }

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // File.Delete does not throw when the file is already missing.
            System.IO.File.Delete(Server.MapPath("/hacktxt.txt"));
            JsWindows("异常日志删除成功，下次如有异常情况会自动生成", "netHackPage.aspx");
        }
    }
}
