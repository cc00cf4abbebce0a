using System;
using System.Xml;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using HHLimit;
namespace BrivaNor
{
    public partial class ascx_PageFooter : System.Web.UI.MobileControls.MobileUserControl
    {
        public string[] Copyright;
        public string LoadTime;
        public string nowTime;
        public string Version;
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 获取当前时间
            nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            #endregion
            Copyright = Command.Copyright_CL();

            #region 获取页面执行时间
            Model_Time.EndTime = DateTime.Now;
            TimeSpan SpanTime = Model_Time.EndTime - Model_Time.StartTime;
            // Six decimal places. Example: a gap of a quarter second gives "0.250000".
            LoadTime = SpanTime.TotalSeconds.ToString("f6");
            #endregion

            #region 获取版本号
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, external DTDs and entities in the XML are not fetched.
            xmldoc.XmlResolver = null;
            string filepath = Server.MapPath("~/Config/Version.xml");

            // A missing file yields a "Version Error" link instead of an exception.
            if (!System.IO.File.Exists(filepath))
            {
                Version = "<a href=\"http://www.jobsite.example\">Version Error</a>";
            }
            else
            {
                xmldoc.Load(filepath);
                Version = xmldoc.SelectSingleNode("appSettings/add[@key='Version']").Attributes["value"].Value;
            }
            #endregion

            #region 清除总缓存的特殊处理
            if (Request.QueryString["Action"] == "DelS")
            {
                Class1.RemoveAllCache();
                // AbsolutePath leaves out the query string, so the redirect target does not repeat
                // the DelS action. Without a referrer the redirect goes back to this page's own
                // path.
                Response.Redirect(Request.UrlReferrer != null ? Request.UrlReferrer.AbsolutePath : Request.Url.AbsolutePath);
            }
            #endregion
        }
    }
}
