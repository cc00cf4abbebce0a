namespace BrivaNor.M.WeiXin.Models
{
    /// <summary>
    /// Access Token 操作成功结果
    /// </summary>
    public class Get_Access_Token_Result
    {
        public string access_token { get; set; }
        /// <summary>
        /// 过期时间 秒
        /// </summary>
        public int expires_in { get; set; }
        public string refresh_token { get; set; }
        public string openid { get; set; }
        public string scope { get; set; }
    }
}
