using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BrivaNor.DAL.Basic;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Config;

namespace BrivaNor.Company.Profile
{
    /// <summary>
    /// 企业视频
    /// </summary>
    public class VCR : System.Web.UI.Page
    {
        protected UserControls.Nav Nav2;
        protected Menu Menu1;
        protected Panel p_no_video;
        protected Panel p_video;
        protected Label l_video;
        protected TextBox t_VideoUrl;
        protected Label l_video_status;
        protected ImageButton btn_save;

        public int FlvSize = 0;
        public string FlvSize2 = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();

            Nav2.CurrentNavItem = UserControls.NavItem.Profile;

            if (!this.Page.IsPostBack)
            {
                if (!IsPostBack)
                {

                    FillDetails();
                }
            }
        }

        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void FillDetails()
        {
            String pname = SqlQuote(Account.GetCurrentUserUsername());
            SizeConfig m = new SizeConfig();
            FlvSize = Convert.ToInt32(m.C_Flv);
            FlvSize2 = ((FlvSize * 1.0) / 1024 / 1024).ToString("0.0");

            System.Data.DataTable dt = DbHelper.ExecuteTable("select top 1 * from Video where UserName='" + pname + "' and UserClass='企业'");
            String url = "";
            if (dt.Rows.Count > 0)
            {
                url = dt.Rows[0]["VideoUrl"] is DBNull ? "" : dt.Rows[0]["VideoUrl"].ToString();

                l_video_status.Visible = true;
                if (Convert.ToBoolean(dt.Rows[0]["Approved"]))  //如果已经审核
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

            //根据是否有面试视频信息显示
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
            String pname = SqlQuote(Account.GetCurrentUserUsername());
            String url = t_VideoUrl.Text.Trim();
            url = StrEncode.FormatStr(url);

            if (string.IsNullOrEmpty(url))
            {
                //删除已有视频
                String sql = "delete from Video where UserName='" + pname + "' and UserClass='企业'";
                DbHelper.ExecuteNonQuery(sql);
                Js.JsWindows("你的企业VCR视频已经删除");
            }
            else
            {
                String sql = "if exists(select top 1 * from Video where UserName='@pname' and UserClass='企业') begin ";
                sql += "\r\n  update Video set VideoUrl='@url',Approved=0 where UserName='@pname' and UserClass='企业'";
                sql += "\r\n  end else begin";
                sql += "\r\n  insert into Video (UserName,UserClass,VideoClass,VideoName,Videotj,VideoUrl,Approved) values ('@pname','企业','企业简介','',0,'@url',0)";
                sql += "\r\n  end";
                sql = sql.Replace("@pname", pname);
                sql = sql.Replace("@url", SqlQuote(url));
                DbHelper.ExecuteNonQuery(sql);
                Js.JsWindows("你的企业VCR视频已经提交，请等待管理员审核");
            }

            FillDetails();
        }
       
    }
}
