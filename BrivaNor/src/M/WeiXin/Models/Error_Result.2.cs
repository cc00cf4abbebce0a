/*
 * Error reply from the WeChat API, filled by JSON deserialization.
 */
namespace BrivaNor.M.WeiXin.Models
{
    /// <summary>
    /// 操作错误返回结果
    /// </summary>
    public class Error_Result
    {
        public string errcode { get; set; }
        public string errmsg { get; set; }
    }
}
