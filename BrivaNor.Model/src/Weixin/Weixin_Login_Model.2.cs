/*
 * Holds one Weixin login binding, with its tokens and times, as plain properties that the
 * constructor fills with non-null starting values.
 */
using System;
using BrivaNor.Model.User.Enums;

namespace BrivaNor.Model.Weixin
{
    /// <summary>
    /// 绑定
    /// </summary>
    public class Weixin_Login_Model
    {
        public Weixin_Login_Model()
        {
            // The strings start empty, not null, so they can be read or concatenated before
            // anything is assigned.
            UserPname = "";
            access_token = "";
            refresh_token = "";
            openid = "";
            Data = "";

            UserType = UserType.System;
            // Each time is read from the local clock separately, so the three may differ by a few
            // ticks.
            CreateDate = DateTime.Now;
            UpdateDate = DateTime.Now;
            LatestRefreshDate = DateTime.Now;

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
