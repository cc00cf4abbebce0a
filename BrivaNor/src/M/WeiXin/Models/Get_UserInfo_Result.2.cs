/*
 * User profile reply from the WeChat user-info call. The property names match the JSON keys, so
 * JsonConvert fills them directly.
 */
namespace BrivaNor.M.WeiXin.Models
{
    /// <summary>
    /// 获取用户信息 操作成功结果
    /// </summary>
    public class Get_UserInfo_Result
    {
        public string openid { get; set; }
        public string nickname { get; set; }
        public string sex { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public string headimgurl { get; set; }
    }
}
