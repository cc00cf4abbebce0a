using System.IO;
using System.Xml;

namespace BrivaNor.BLL.WeiXin
{
    public class Config
    {
        public string app_id = "";
        public string app_secret = "";
        public Config()
        {
            string path = System.Web.HttpContext.Current.Server.MapPath("~/Config/WeixinLogin.config");
            if (File.Exists(path))
            {
                XmlDataDocument xmldoc = new XmlDataDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(path);
                this.app_id = xmldoc.SelectSingleNode("Weixin/ID").InnerText;
                this.app_secret = xmldoc.SelectSingleNode("Weixin/key").InnerText;
            }
        }
    }
}
