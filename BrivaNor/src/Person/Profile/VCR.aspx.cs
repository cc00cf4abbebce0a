/*
 * Manages the logged-in user's personal video introduction. On the first request it looks up the
 * user's video record by user class and username, and the public videoPath field holds its URL for
 * the page to read. When the query action is addvcr it stores the posted path. With no existing
 * URL it adds a new record; otherwise it updates the found record by id. It then writes a single
 * status digit and ends the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Code;

namespace BrivaNor.Person.Profile
{
    public class VCR : System.Web.UI.Page
    {
        Class1 c1 = new Class1();
        Code.Video ModelVideo = new Code.Video();

        public string videoPath; //视频地址

        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack) {
                string uname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();

                // Single quotes are doubled so the username can sit inside the quoted literal of
                // the filter string, and a null username becomes empty.
                string safeUname = (uname ?? "").Replace("'", "''");
                DataTable dt = ModelVideo.GetList("UserClass='个人' and UserName='" + safeUname + "'").Tables[0];
                // Only the first matching row is used. With no rows videoPath stays null, which
                // sends the addvcr request to the add branch below.
                if (dt.Rows.Count > 0) videoPath = dt.Rows[0]["VideoUrl"].ToString();

                if (c1.q("action") == "addvcr") {
                    // An existing record whose VideoUrl is empty also lands here and gets a second
                    // record added, not an update.
                    if (string.IsNullOrEmpty(videoPath)) {
                        //添加
                        ModelVideo.UserName = uname;
                        ModelVideo.UserClass = "个人";
                        ModelVideo.VideoClass = "个人简介";
                        ModelVideo.Videotj = 0;
                        ModelVideo.VideoUrl = Request["path"];
                        ModelVideo.Add();
                        // Response.End stops the page so only the status digit reaches the caller:
                        // 1 means added, 2 means updated.
                        Response.Write("1");
                        Response.End();
                    } else {
                        //更新
                        ModelVideo = new Code.Video(int.Parse(dt.Rows[0]["id"].ToString()));
                        // Replacing the URL sets Approved to false on the stored record.
                        ModelVideo.Approved = false;
                        ModelVideo.VideoUrl = Request["path"];
                        ModelVideo.Update();
                        Response.Write("2");
                        Response.End();
                    }
                }
            }
        }
    }
}
