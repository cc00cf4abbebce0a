namespace BrivaNor.BLL.Config
{
    /// <summary>
    /// 访客IP所在地
    /// </summary>
    public class IPAdd
    {
        /// <summary>
        /// 要查询的IP
        /// </summary>
        public string IP = "";

        /// <summary>
        /// 查询出错时的提示
        /// </summary>
        public string ErrMsg = "";

        /// <summary>
        /// 是否开启按访客IP跳转到所在地分站（UIConfig.config 的 goHost 项为 1）
        /// </summary>
        public static bool goHost()
        {
            return new UIConfig().goHost == "1";
        }

        /// <summary>
        /// IP所在地。本站没有IP地址库，查不到所在地时返回空串并在 ErrMsg 中说明。
        /// </summary>
        public string IPLocation()
        {
            ErrMsg = "没有IP地址库，无法查询 " + IP + " 的所在地";
            return "";
        }
    }
}
