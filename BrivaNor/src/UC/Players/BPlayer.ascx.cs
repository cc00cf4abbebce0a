/*
 * Renders an embedded video player into a label, choosing the markup by the extension found in
 * VideoUrl. Page_Load lowercases the URL and tests for ".swf" first, then for ".flv" or ".mp4";
 * any other URL gets a message instead. Each builder fills the {@...} placeholders of a fixed
 * template with a ClientID-based id, Width, Height and the URL in its original case.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.Data;

namespace BrivaNor.UC.Players
{
    public partial class Player : System.Web.UI.UserControl
    {
        /// <summary>
        /// Plain auto-properties that are not kept in ViewState, so an unset value renders as 0.
        /// </summary>
        public int Width { get; set; }
        public int Height { get; set; }
        public string VideoUrl { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            string pVideoUrl = VideoUrl == null ? "" : VideoUrl.ToLower();
            // IndexOf matches anywhere in the URL, so "clip.swf?x.mp4" takes this branch because
            // ".swf" is tested first. A null URL becomes "" and falls through to the message.
            if (pVideoUrl.IndexOf(".swf") != -1)
            {
                l_video.Text = GetSwfPlayerHtml();
            }
            else if (pVideoUrl.IndexOf(".flv") != -1 || pVideoUrl.IndexOf(".mp4") != -1)
            {
                l_video.Text = GetCuPlayerHtml();
            }
            else
            {
                l_video.Text = "暂时不支持改视频格式，目前支持swf|mp4|flv格式。";
            }
        }

        /// <summary>
        /// Nests two object tags: the outer one serves IE, and the inner one sits inside
        /// conditional comments for other browsers. Both share the same URL and size. The id is
        /// prefixed with the ClientID so that several players on one page get distinct ids.
        /// </summary>
        private string GetSwfPlayerHtml()
        {
            // The replacements run after the template is built, and {@VideoUrl} is replaced last.
            // Because of that, a URL that happens to contain a token such as {@Width} is not
            // rewritten.
            return (""
            + "\r\n"
            + "  <object id=\"{@PlayerID}\" classid=\"clsid:D27CDB6E-AE6D-11cf-96B8-444553540000\" width=\"{@Width}\" height=\"{@Height}\">"
            + "\r\n"
            + "  \t<param name=\"movie\" value=\"{@VideoUrl}\" />"
            + "\r\n"
            + "  \t<!--[if !IE]>-->"
            + "\r\n"
            + "  \t<object type=\"application/x-shockwave-flash\" data=\"{@VideoUrl}\" width=\"{@Width}\" height=\"{@Height}\">"
            + "\r\n"
            + "  \t<!--<![endif]-->"
            + "\r\n"
            + "  \t<div><h4>您的Flash Player版本过低</h4>请<a href=\"http://www.adobe.com/go/getflashplayer\">点此进行网页播放器升级</a></div>"
            + "\r\n"
            + "  \t<!--[if !IE]>-->"
            + "\r\n"
            + "  \t</object>"
            + "\r\n"
            + "  \t<!--<![endif]-->"
            + "\r\n"
            + "  </object>").Replace("{@PlayerID}", "SwfPlayer_" + this.ClientID).Replace("{@Width}", Width.ToString()).Replace("{@Height}", Height.ToString()).Replace("{@VideoUrl}", VideoUrl == null ? "" : VideoUrl);
        }

        private string GetCuPlayerHtml()
        {
            return (""
            + "\r\n"
            + "  <div class=\"video\" id=\"{@PlayerID}\"><h4>您的Flash Player版本过低</h4>请<a href=\"http://www.adobe.com/go/getflashplayer\">点此进行网页播放器升级</a></div>"
            + "\r\n"
            + "  <script type=\"text/javascript\">"
            + "\r\n"
            + "  var so = new SWFObject(\"CuPlayerMiniV4.swf\",\"CuPlayerV4\",\"{@Width}\",\"{@Height}\",\"9\",\"#000000\");"
            + "\r\n"
            + "  so.addParam(\"allowfullscreen\",\"true\");"
            + "\r\n"
            + "  so.addParam(\"allowscriptaccess\",\"always\");"
            + "\r\n"
            + "  so.addParam(\"wmode\",\"opaque\");"
            + "\r\n"
            + "  so.addParam(\"quality\",\"high\");"
            + "\r\n"
            + "  so.addParam(\"salign\",\"lt\");"
            + "\r\n"
            + "  so.addVariable(\"CuPlayerSetFile\",\"CuPlayerSetFile.xml\"); //播放器配置文件地址,例SetFile.xml、SetFile.asp、SetFile.php、SetFile.aspx"
            + "\r\n"
            + "  so.addVariable(\"CuPlayerWidth\",\"{@Width}\"); "
            + "\r\n"
            + "  so.addVariable(\"CuPlayerHeight\",\"{@Height}\"); "
            + "\r\n"
            + "  so.addVariable(\"CuPlayerAutoPlay\",\"yes\"); "
            + "\r\n"
            + "  so.addVariable(\"CuPlayerImage\",\"images/start.jpg\");"
            + "\r\n"
            + "  so.addVariable(\"CuPlayerLogo\",\"images/logo.png\"); "
            + "\r\n"
            + "  so.addVariable(\"CuPlayerPosition\",\"bottom-right\");"
            + "\r\n"
            + "  so.addVariable(\"CuPlayerFile\", \"{@VideoUrl}\");"
            + "\r\n"
            + "  so.write(\"{@PlayerID}\");"
            + "\r\n"
            + "  </script> ")
                .Replace("{@PlayerID}", "CuPlayer_" + this.ClientID).Replace("{@Width}", Width.ToString()).Replace("{@Height}", Height.ToString()).Replace("{@VideoUrl}", VideoUrl == null ? "" : VideoUrl);

        }
    }
}
