/*
 * Shape of WeChat's access-token reply; Newtonsoft.Json fills these properties by matching the
 * JSON field names.
 */
using System.Web;

namespace BrivaNor.M.WeiXin.Models
{
    public class Get_Access_Token_Result
    {
        public string access_token { get; set; }

        public int expires_in { get; set; }

        public string refresh_token { get; set; }

        public string openid { get; set; }

        public string scope { get; set; }

    }
}
