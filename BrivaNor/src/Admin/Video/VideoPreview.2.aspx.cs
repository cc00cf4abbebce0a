/*
 * On every load, after the login check, looks up one Video row by numeric id. When none exists, it
 * ends the response with a message; otherwise it renders a 400×300 player for the row's VideoUrl
 * into l_video.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Code;

namespace BrivaNor.Admin.Video
{
    public partial class VideoPreview : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            BindVideo();
        }

        private string video_url = "";
        private string domain = "";
        private void BindVideo()
        {
            // Convert.ToInt32 gives 0 for null and throws on non-numeric text.
            int id = Convert.ToInt32(q("id"));
            string sql = "select top 1 * from Video where id=" + id;
            System.Data.DataTable dt = BrivaNor.DAL.Basic.DbHelper.ExecuteTable(sql);
            if (dt.Rows.Count == 0)
            {
                Response.Clear();
                Response.Write("视频不存在！");
                Response.End();
                return;
            }
            video_url = dt.Rows[0]["VideoUrl"].ToString();
            l_video.Text = BrivaNor.BLL.CommonFunction.WebPage.Player.GetPlayerHtml("player", 400, 300, video_url);
        }
    }
}
