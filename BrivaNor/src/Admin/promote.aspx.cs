/*
 * Shows and updates the single number stored at Promote/Number in promote.config. After the login
 * and 38_0 checks, action=edit parses v as an int, saves it, writes a plain-text reply and ends
 * the response. Otherwise the current number is read into promoteVal for the page, or a message is
 * shown when the file is missing.
 */
using System;
using System.IO;
using System.Xml;

namespace BrivaNor.Admin
{
    public partial class promote : Class1
    {
        Code.Admin CA = new Code.Admin();
        public string promoteVal;
        private string session;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            System.Web.HttpCookie adminCookie = Request.Cookies["AdminUser"];
            // Without the cookie, reading Values below would throw, so the page stops here
            // instead.
            if (adminCookie == null)
            {
                NoPurview();
                return;
            }
            session = adminCookie.Values["name"];
            if (CA.Exists_Purview(session, "38_0"))
            {
                NoPurview();
                return;
            }
            XmlDocument doc = new XmlDocument();
            string fileName;
            if (q("action") == "edit")
            {
                string fileName2 = Server.MapPath("~/config/promote.config");
                doc.Load(fileName2);
                // int.Parse accepts only an integer, so a bad v throws before the file is saved.
                doc.SelectSingleNode("Promote/Number").InnerText = int.Parse(Request["v"]).ToString();
                doc.Save(fileName2);
                Response.Write("修改完成");
                Response.End();
            }
            fileName = Server.MapPath("~/Config/promote.config");
            if (File.Exists(fileName))
            {
                doc.Load(fileName);
                // promoteVal is public so the page markup can show the current number.
                promoteVal = doc.SelectSingleNode("Promote/Number").InnerText;
            }
            else
            {
                JsWindows("Config/promote.config文件不存在，请确认网站完整性。", "promote.aspx");
            }
        }
    }
}
