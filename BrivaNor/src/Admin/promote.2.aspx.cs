/*
 * Shows and edits the Promote/Number value in promote.config, which promote.integral multiplies by
 * a promoter's successCount. With permission, action=edit rewrites the value and ends the
 * response; otherwise the current value is read into promoteVal for the page.
 */
using System;
using System.Xml;
using System.IO;
using BrivaNor.Code;

/// <summary>
/// 推广页面
/// </summary>
namespace BrivaNor.Admin
{
    public class promote : Class1
    {
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        public string promoteVal;
        private string session;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            if (CA.Exists_Purview(session, "38_0"))
            {
                NoPurview();
            }
            else 
            {
                XmlDocument xmlDoc = new XmlDocument();
                if (q("action") == "edit")
                {
                    string xmlPath = Server.MapPath("~/config/promote.config");
                    xmlDoc.Load(xmlPath);
                    // Parsing keeps the stored value an integer: "007" is saved as "7", and a
                    // non-numeric or missing v throws before the file is saved.
                    xmlDoc.SelectSingleNode("Promote/Number").InnerText = int.Parse(Request["v"]).ToString();
                    xmlDoc.Save(xmlPath);
                    // Response.End stops the request, so the read below runs only for non-edit
                    // requests.
                    Response.Write("修改完成"); Response.End();
                }
                string configPath = Server.MapPath("~/Config/promote.config");
                if (File.Exists(configPath))
                {
                    xmlDoc.Load(configPath);
                    promoteVal = xmlDoc.SelectSingleNode("Promote/Number").InnerText;
                }
                else
                {
                    //不存在
                    JsWindows("Config/promote.config文件不存在，请确认网站完整性。", "promote.aspx");
                }
            }
        }

    }
}
