using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Xml;
using System.IO;

namespace BrivaNor
{
    public class ascx_PageFooter : MobileUserControl
    {
        public string nowTime;//当前的时间
        public string[] Copyright;
        public string LoadTime;//页面加载的时间
        public string Version;
        protected void Page_Load(object sender, EventArgs e)
        {
            nowTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Copyright = HHLimit.Command.Copyright_CL();

            HHLimit.Model_Time.EndTime = System.DateTime.Now;
            // Elapsed time runs from whatever HHLimit.Model_Time.StartTime holds up to now. The
            // "f6" format gives six decimals, so 0.1234567 seconds becomes "0.123457".
            System.TimeSpan t = HHLimit.Model_Time.EndTime - HHLimit.Model_Time.StartTime;

            LoadTime = t.TotalSeconds.ToString("f6");

            XmlDocument xmldoc = new XmlDocument();
            string path = Server.MapPath("~/Config/Version.xml");
            if (!File.Exists(path))
            {
                Version = "<a href=\"http://www.jobsite.example\">Version Error</a>";
            }
            else
            {
                xmldoc.Load(path);
                XmlNode xn;
                xn = xmldoc.SelectSingleNode("appSettings/add[@key='Version']");
                Version =xn.Attributes["value"].Value ;
            }
            //清除cache
            if (Request.QueryString["Action"] == "DelS")
            {
                Class1.RemoveAllCache();
                // AbsolutePath drops the query string, so the redirect does not carry Action=DelS
                // and the cache clear does not repeat.
                Response.Redirect(Request.UrlReferrer != null ? Request.UrlReferrer.AbsolutePath : Request.Url.AbsolutePath);
            }
        }
    }
}
