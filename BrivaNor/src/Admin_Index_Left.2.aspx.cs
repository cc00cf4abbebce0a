/*
 * On first load, the admin sidebar shows the logged-in name taken from the AdminUser cookie. It
 * labels that user as super or ordinary admin from the stored Purview value. It also reads the
 * local version from the Version.xml config file and tries to fetch a remote version, falling back
 * to a fixed value on any error.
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
using System.Xml;

namespace BrivaNor
{
    public partial class Admin_Admin_Index_Left : Class1
    {
        public string my_Version;
        public string gf_Version;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // Labels and version fields are filled only on the first request. On a postback the
            // fields stay null because each request gets a new page instance.
            if (!Page.IsPostBack)
            {
                //当前用户
                string session = Request.Cookies["AdminUser"].Values["name"];
                Label1.Text = session;
                // Quotes are doubled so the name embeds as a literal. Rows[0] throws if no login
                // row matches.
                DataRow dr = MyDataSet("select Purview from Admin_Login where LoginName='" + session.Replace("'", "''") + "'", "tb1").Tables[0].Rows[0];
                //判断是超级管理
                if (dr[0].ToString().Contains("17,18,19,20")) { Label2.Text = "超级管理员"; }
                else { Label2.Text = "普通管理员"; }

                //读取本地版本
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                string localPath = Server.MapPath("~/Config/Version.xml");
                xDoc.Load(localPath);
                // This line has no try block, so a missing node fails the page.
                my_Version = xDoc.SelectSingleNode("appSettings/add[@key='Version']").Attributes["value"].Value;


                //读取官方最新版本
                string webUrl = "http://www.jobsite.example/Config/Version.xml";
                // Any failure, including a network error or a missing node, falls back to a fixed
                // value.
                try
                {
                    xDoc.Load(webUrl);
                    gf_Version = xDoc.SelectSingleNode("appSettings/add[@key='Version']").Attributes["value"].Value;
                }
                catch
                {
                    gf_Version = "QQ";
                }
            }
        }
    }
}
