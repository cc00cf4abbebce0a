/*
 * Shows an admin a player for one uploaded video, on every request. It loads the Video row by id
 * and renders a 400 by 300 player for the stored file under /person/profile/UploadFile/.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.CommonFunction.WebPage;


namespace BrivaNor.Admin.Video
{
    public partial class VideoPreview : Class1
    {
        String video_url = "";
        String domain = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            BindVideo();
        }

        private void BindVideo()
        {
            // Convert.ToInt32 turns the id into a number before it is joined into the query text.
            int id = Convert.ToInt32(q("id"));
            DataTable dt = DAL.Basic.DbHelper.ExecuteTable("select top 1 * from Video where id=" + id);
            if (dt.Rows.Count == 0)
            {
                // With no row, the response is replaced by a plain message and ended, so no player
                // is rendered.
                Response.Clear();
                Response.Write("视频不存在！");
                Response.End();
                return;
            }
            video_url = "/person/profile/UploadFile/" + dt.Rows[0]["VideoUrl"].ToString();
            l_video.Text = Player.GetPlayerHtml("player", 400, 300, video_url);

        }
    }
}
