/*
 * Reads upload size limits, as strings, from the add entries under configuration/appSettings of
 * ~/Config/UIConfig.config. Each instance loads the file once in its constructor, and each
 * property looks up its key on access, giving null when the key is absent.
 */
using System.Web;
using System.Xml;

namespace BrivaNor.BLL.Config
{
    /// <summary>
    /// 上传文件大小设置（字节）：读取 ~/Config/UIConfig.config 中 configuration/appSettings 的 add 项
    /// </summary>
    public class SizeConfig
    {
        XmlDocument xml = new XmlDocument();

        public SizeConfig()
        {
            xml.XmlResolver = null;
            // MapPath is reached through HttpContext.Current, so creating an instance outside a
            // web request throws.
            xml.Load(HttpContext.Current.Server.MapPath("~/Config/UIConfig.config"));
        }

        string AppSetting(string key)
        {
            XmlNode node = xml.SelectSingleNode("configuration/appSettings/add[@key='" + key + "']");
            return node == null ? null : node.Attributes["value"].Value;
        }

        //个人照片、企业Logo及营业执照图片
        public string PersonZP { get { return AppSetting("PersonZP"); } }
        //企业视频
        public string C_Flv { get { return AppSetting("C_Flv"); } }
        //企业Logo
        public string C_Logo { get { return AppSetting("C_Logo"); } }
        //营业执照
        public string C_YYZZ { get { return AppSetting("C_YYZZ"); } }
    }
}
