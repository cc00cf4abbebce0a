/*
 * Runs an upgrade in two steps: a database script through ClassLibrary1.upgrade, then copying
 * files from the ~/upload folder. The first load shows the installed version read from
 * Config/Version.xml.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using ClassLibrary1;
using System.Data.SqlClient;
using System.Xml;

namespace BrivaNor.Admin
{
    public class upgrade : Class1
    {
        private ClassLibrary1.upgrade up = new ClassLibrary1.upgrade();

      public string xmlVersion;

        protected HtmlForm form1;
        protected HtmlGenericControl hint;
        protected HtmlInputButton btnSubmit;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();


            if (!IsPostBack)
            {

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                string path = Server.MapPath("~/Config/Version.xml");
                xmldoc.Load(path);
                // xmlVersion is public so the page markup can read it. If the Version key is
                // missing, SelectSingleNode returns null and this line throws.
                xmlVersion = xmldoc.SelectSingleNode("appSettings/add[@key='Version']").Attributes["value"].Value;
            }
        }

        protected void btnSubmit_ServerClick(object sender, EventArgs e)
        {
            //验证连接
            if (!up.CheckConnection())
            {
                JsWindows("数据库连接失败, 请检查web.config中的连接字符串是否正确", "upgrade.aspx");
                return;
            }
            //执行升级SQL
            string str = up.StartSql();
            // StartSql reports its outcome as text. A result containing 完成 counts as success, and
            // anything else is shown as it is.
            if (str.Contains("完成"))
            {
                // Messages are appended to hint, so every step of one click shows together.
                hint.InnerHtml += "<p>" + str + "<br >";
                //覆盖文件
                DirectoryInfo dirS = new DirectoryInfo(Server.MapPath("~/upload"));
                // The file step runs only after the SQL step has succeeded, and it adds its
                // message only when forFileLength returns "OK".
                if (up.forFileLength(dirS) == "OK")
                {
                    hint.InnerHtml += "程序文件覆盖完成<br />升级完成，请删除服务器上的upload文件夹";
                }
            }
            else
            {
                hint.InnerHtml += str;
            }
        }
    }
}
