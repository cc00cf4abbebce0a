/*
 * Error reply from WeChat's APIs: a code and a message, both held as strings.
 */
using System.Web;

namespace BrivaNor.M.WeiXin.Models
{
    public class Error_Result
    {
        public string errcode { get; set; }

        public string errmsg { get; set; }
    }
}
