/*
 * Lets a logged-in company submit, replace or remove its single company video link. FillDetails
 * looks up the user's first company-class Video row and shows its approval status. It then shows
 * either a 400x300 player or the no-video panel, and computes the configured FLV size for display.
 * btn_save_Click deletes the row for an empty URL, or else updates or inserts it with approval
 * reset, and then calls FillDetails to redraw.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.Config;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.DAL.Basic;

namespace BrivaNor.Company.Profile
{
    using Account = BrivaNor.BLL.Company.Account;
    public partial class VCR : System.Web.UI.Page
    {
        public int FlvSize;
        public string FlvSize2 ="";
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Profile;

            if (!Page.IsPostBack)
            {
                if (!IsPostBack)
                {
                    FillDetails();
                }
            }
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null becomes an empty string.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        private void FillDetails()
        {
            string pname = Account.GetCurrentUserUsername();

            SizeConfig c = new SizeConfig();

            // C_Flv is converted to int and then divided by 1024 twice for display with one
            // decimal, so 5242880 gives "5.0".
            FlvSize = Convert.ToInt32(c.C_Flv);

            FlvSize2 = (FlvSize * 1.0 / 1024 / 1024).ToString("0.0");


            DataTable dt1 = DbHelper.ExecuteTable("select top 1 * from Video where UserName='" + SqlEscape(pname) + "' and UserClass='企业'");
            string url = "";
            if (dt1.Rows.Count > 0)
            {
                url = dt1.Rows[0]["VideoUrl"] is DBNull ? "" : dt1.Rows[0]["VideoUrl"].ToString();
                l_video_status.Visible = true;
                // The Approved column decides which status text shows; when no row exists, the
                // label is hidden.
                if (Convert.ToBoolean(dt1.Rows[0]["Approved"]))
                {
                    l_video_status.Text = "您的企业VCR已经通过审核";
                }
                else
                {
                    l_video_status.Text = "您的企业VCR正在等待审核，视频审核通过后才会显示在您的企业主页中！";
                }
                t_VideoUrl.Text = url;
            }
            else
            {
                l_video_status.Visible = false;
            }
            // A missing row and an empty or null VideoUrl both show the no-video panel.
            if (string.IsNullOrEmpty(url))
            {
                p_no_video.Visible = true;
                p_video.Visible = false;
            }
            else
            {
                l_video.Text = Player.GetPlayerHtml("player", 400, 300, url);
                p_no_video.Visible = false;
                p_video.Visible = true;
            }
        }
        protected void btn_save_Click(object sender, ImageClickEventArgs e)
        {
            string pname = Account.GetCurrentUserUsername();
            string url = t_VideoUrl.Text.Trim();
            url = StrEncode.FormatStr(url);
            if (string.IsNullOrEmpty(url))
            {
                // An empty box removes the video row rather than storing an empty URL.
                DbHelper.ExecuteNonQuery("delete from Video where UserName='" + SqlEscape(pname) + "' and UserClass='企业'");
                Js.JsWindows("你的企业VCR视频已经删除");
            }
            else
            {
                // The quoted @pname and @url markers are plain text, replaced with the escaped
                // values before the batch runs. An existing row gets the new URL with Approved=0,
                // so every change has to be approved again, and a new row is inserted unapproved.
                DbHelper.ExecuteNonQuery(("if exists(select top 1 * from Video where UserName='@pname' and UserClass='企业') begin " +
                  "\r\n  update Video set VideoUrl='@url',Approved=0 where UserName='@pname' and UserClass='企业'" +
                  "\r\n  end else begin" +
                  "\r\n  insert into Video (UserName,UserClass,VideoClass,VideoName,Videotj,VideoUrl,Approved) values ('@pname','企业','企业简介','',0,'@url',0)" +
                  "\r\n  end").Replace("@pname", SqlEscape(pname)).Replace("@url", SqlEscape(url)));
                Js.JsWindows("你的企业VCR视频已经提交，请等待管理员审核");
            }

            // Both branches end here, so the status, player and text box are redrawn from the
            // database.
            FillDetails();
        }
    }
}
