/*
 * WeChat login settings: the app id and secret come from ~/Config/WeixinLogin.config and the two
 * hosts from app settings.
 */
using System.IO;
using System.Xml;

namespace BrivaNor.BLL.WeiXin
{
    public class Config
    {
        public string app_id = "";
        public string app_secret = "";
        /// <summary>WeChat's sign-in page host (https://open.weixin.qq.com); from the WeixinOpenHost setting</summary>
        public string open_host = System.Configuration.ConfigurationManager.AppSettings["WeixinOpenHost"];
        /// <summary>WeChat's API host (https://api.weixin.qq.com); from the WeixinApiHost setting</summary>
        public string api_host = System.Configuration.ConfigurationManager.AppSettings["WeixinApiHost"];
        /// <summary>
        /// Needs a current HTTP context to map the path; if the file is absent, app_id and
        /// app_secret stay empty.
        /// </summary>
        public Config()
        {
            string path = System.Web.HttpContext.Current.Server.MapPath("~/Config/WeixinLogin.config");
            if (File.Exists(path))
            {
                XmlDataDocument xmldoc = new XmlDataDocument();
                // With no resolver, external resources referenced by the file are not loaded.
                xmldoc.XmlResolver = null;
                xmldoc.Load(path);
                // A file lacking the Weixin/ID or Weixin/key node makes SelectSingleNode return
                // null and the constructor throw.
                this.app_id = xmldoc.SelectSingleNode("Weixin/ID").InnerText;
                this.app_secret = xmldoc.SelectSingleNode("Weixin/key").InnerText;
            }
        }
    }
}
