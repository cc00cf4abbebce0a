/*
 * Exposes site display settings as raw strings read from ~/Config/UIConfig.config, such as how
 * many items the home page shows, the service phone and the hunter contact details. The
 * constructor loads the whole XML file into the instance, and each property runs an XPath lookup
 * on that loaded copy. A new instance is therefore needed to see later changes to the file. No
 * value is parsed or checked here; callers convert them.
 */
using System.Web;
using System.Xml;

namespace BrivaNor.BLL.Config
{
    /// <summary>
    /// 界面设置：读取 ~/Config/UIConfig.config 中 configuration/appSettings 的 add 项
    /// </summary>
    public class UIConfig
    {
        XmlDocument xml = new XmlDocument();

        public UIConfig()
        {
            xml.XmlResolver = null;
            // Needs a current web request, since the path is mapped through HttpContext.Current; a
            // missing or malformed file makes the constructor throw.
            xml.Load(HttpContext.Current.Server.MapPath("~/Config/UIConfig.config"));
        }

        /// <summary>
        /// 取设置项的值，没有该项时为 null
        /// </summary>
        protected string AppSetting(string key)
        {
            XmlNode node = xml.SelectSingleNode("configuration/appSettings/add[@key='" + key + "']");
            // A matching add element without a value attribute makes Attributes["value"] null and
            // throws NullReferenceException.
            return node == null ? null : node.Attributes["value"].Value;
        }

        //客服电话
        public string Phone { get { return AppSetting("Phone"); } }
        //默认风格
        public string default_style { get { return AppSetting("default_style"); } }
        //首页新闻条数
        public string default_newsCount { get { return AppSetting("default_newsCount"); } }
        //首页企业条数
        public string default_qyCount { get { return AppSetting("default_qyCount"); } }
        //首页VIP企业条数
        public string default_qyvipCount { get { return AppSetting("default_qyvipCount"); } }
        //首页图片企业、紧急招聘、热门人才、推荐简历、人才条数
        public string default_qyimgCount { get { return AppSetting("default_qyimgCount"); } }
        public string default_urgentCount { get { return AppSetting("default_urgentCount"); } }
        public string default_HotrcCount { get { return AppSetting("default_HotrcCount"); } }
        public string default_HotJL_Count { get { return AppSetting("default_HotJL_Count"); } }
        public string default_rcCount { get { return AppSetting("default_rcCount"); } }
        //新注册企业可发布的职位数
        public string puMaxZW { get { return AppSetting("puMaxZW"); } }
        //猎头服务联系人、邮箱、电话
        public string hunter_contact_person { get { return AppSetting("hunter_contact_person"); } }
        public string hunter_email { get { return AppSetting("hunter_email"); } }
        public string hunter_phone { get { return AppSetting("hunter_phone"); } }
        //按访客IP跳转到所在地分站（1为开启）
        public string goHost { get { return AppSetting("goHost"); } }
    }
}
