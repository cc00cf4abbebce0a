/*
 * Holds one third-party login authorization record. It stores the tokens and openid for the login,
 * the local user and user type it belongs to, free-form Data text, and timestamps for creation,
 * update and latest token refresh. The constructor sets every string to empty text and every date
 * to the current local time, so a new record carries no null strings.
 */
using System;
using BrivaNor.Model.User.Enums;

namespace BrivaNor.Model.Weixin
{
    /// <summary>
    /// 三方用户访问地址的授权记录
    /// </summary>
    public class Weixin_Login_Model
    {
        public Weixin_Login_Model()
        {
            this.UserPname = "";
            this.access_token = "";
            this.refresh_token = "";
            this.openid = "";
            this.Data = "";
            // UserType starts as System until the caller assigns the real account kind.
            this.UserType = BrivaNor.Model.User.Enums.UserType.System;
            this.CreateDate = DateTime.Now;
            this.UpdateDate = DateTime.Now;
            this.LatestRefreshDate = DateTime.Now;
        }

        public int Weixin_Login_ID { get; set; }
        public UserType UserType { get; set; }
        public string UserPname { get; set; }
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public string openid { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime UpdateDate { get; set; }
        public DateTime LatestRefreshDate { get; set; }
        public string Data { get; set; }
    }
}
