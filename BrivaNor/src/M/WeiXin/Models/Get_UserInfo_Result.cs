/*
 * Shape of WeChat's user-profile reply, filled by Newtonsoft.Json by field name. sex is a string,
 * so a numeric value arrives as its text.
 */
using System.Web;

namespace BrivaNor.M.WeiXin.Models
{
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
