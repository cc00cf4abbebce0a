/*
 * Left frame of the admin area. After AdminLogin it shows the cookie's login name, a role label,
 * and two version strings for the markup: the local one from ~/Config/Version.xml and one read
 * from the same path under the PageUrl application value.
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
using System.Xml;

namespace BrivaNor
{
public partial class Admin_Admin_Index_Left : ClassLibrary1.Class1
{
    public string my_Version;
    public string gf_Version;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminLogin();
        if (!this.Page.IsPostBack)
        {
            string AdminName = Request.Cookies["AdminUser"].Values["name"];
            Label1.Text = AdminName;

            DataRow dr = MyDataSet("select Purview from Admin_Login where LoginName='" + (AdminName ?? "").Replace("'", "''") + "'", "tb1").Tables[0].Rows[0];
            // The super admin label appears only when Purview contains the exact substring
            // "17,18,19,20".
            if (dr[0].ToString().Contains("17,18,19,20"))
            {
                Label2.Text = "超级管理员";
            }
            else
            {
                Label2.Text = "普通管理员";
            }

            XmlDocument doc = new XmlDocument();
            string MyPath = Server.MapPath("~/Config/Version.xml");
            doc.Load(MyPath);
            this.my_Version = doc.SelectSingleNode("appSettings/add[@key='Version']").Attributes["value"].Value;

            // The remote version file is read with DTD processing prohibited. If fetching or
            // parsing fails, gf_Version gets a fixed fallback string.
            string gfpath = Application["PageUrl"] + "/Config/Version.xml";
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                using (XmlReader reader = XmlReader.Create(gfpath, settings))
                {
                    doc.Load(reader);
                }
                this.gf_Version = doc.SelectSingleNode("appSettings/add[@key='Version']").Attributes["value"].Value;
            }
            catch
            {
                this.gf_Version = "QQ";
            }
        }

    }
}
}
