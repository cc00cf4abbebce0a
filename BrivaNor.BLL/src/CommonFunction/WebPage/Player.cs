/*
 * Produces HTML that embeds a video by URL. GetPlayerHtml picks a builder from substrings of the
 * lower-cased URL. A .swf URL gets a two-level <object> embed registered with swfobject, a .flv or
 * .mp4 URL gets a div filled by a fixed player SWF through SWFObject, and anything else gets a
 * message string instead of markup. Both builders fill {@...} placeholders in a template by string
 * replacement, HTML-encoding the URL for attributes and escaping it with EncodeJsString inside
 * script. The page must already load the swfobject script.
 */
namespace BrivaNor.BLL.CommonFunction.WebPage
{
    /// <summary>
    /// Player 的摘要说明
    /// </summary>
    public class Player
    {
        /// <summary>
        /// 获取播放器的html代码
        /// </summary>
        /// <param name="PlayerID"></param>
        /// <param name="VideoUrl"></param>
        /// <returns></returns>
        public static string GetPlayerHtml(string PlayerID,int Width, int Height, string VideoUrl)
        {
           

            // A null or empty URL returns a fixed message text rather than markup, so callers
            // always get a string.
            if (string.IsNullOrEmpty(VideoUrl))
            {
                return "播放地址无效";
            }

            string UrlExt=VideoUrl.ToLower();
            // IndexOf finds the extension anywhere, and .swf is tested first: "a.swf?x=1.mp4" goes
            // to the SWF player, and "clip.MP4", once lower-cased, goes to the FLV/MP4 player.
            if (UrlExt.IndexOf(".swf") != -1)
            {
                return GetSwfPlayerHtml(PlayerID, Width, Height, VideoUrl);
            }
            else if (UrlExt.IndexOf(".flv") != -1 || UrlExt.IndexOf(".mp4") != -1)
            {
                return GetCuPlayerHtml(PlayerID, Width, Height, VideoUrl);
            }
            


            return "暂时不支持改视频格式，目前支持swf|mp4|flv格式。";
            
        }



        
        /// <summary>
        /// Flash 播放程序，输入视频的地址，然后自动生成播放器的标签
        /// </summary>
        /// <param name="PlayerID">播放器名称</param>
        /// <param name="Width">播放器宽度</param>
        /// <param name="Height">播放器高度</param>
        /// <param name="VideoUrl">视频的url</param>
        /// <returns>Flash html</returns>
        private static string GetSwfPlayerHtml(string PlayerID, int Width, int Height, string VideoUrl)
        {
            string htmlstr = "";

           


            htmlstr += "\r\n  <object id=\"{@PlayerID}\" classid=\"clsid:D27CDB6E-AE6D-11cf-96B8-444553540000\" width=\"{@Width}\" height=\"{@Height}\">";
            htmlstr += "\r\n  \t<param name=\"movie\" value=\"{@VideoUrl}\" />";
            // Browsers that honour conditional comments use the outer classid object, and others
            // see the inner typed object; the message div inside shows when Flash cannot load.
            htmlstr += "\r\n  \t<!--[if !IE]>-->";
            htmlstr += "\r\n  \t<object type=\"application/x-shockwave-flash\" data=\"{@VideoUrl}\" width=\"{@Width}\" height=\"{@Height}\">";
            htmlstr += "\r\n  \t<!--<![endif]-->";
            htmlstr += "\r\n  \t<div><h4>您的Flash Player版本过低</h4><a target=_blank href=\"http://www.adobe.com/go/getflashplayer\">请点此进行网页播放器升级</a></div>";
            htmlstr += "\r\n  \t<!--[if !IE]>-->";
            htmlstr += "\r\n  \t</object>";
            htmlstr += "\r\n  \t<!--<![endif]-->";
            htmlstr += "\r\n  </object>";
            htmlstr += "\r\n  <script type=\"text/javascript\">swfobject.registerObject(\"{@PlayerID}\", \"9.0.0\", \"expressInstall.swf\");</script>";
            // The same id lands on the outer <object> and in swfobject.registerObject, which looks
            // the element up by that id.
            htmlstr = htmlstr.Replace("{@PlayerID}","SwfPlayer_"+PlayerID);
            htmlstr = htmlstr.Replace("{@Width}", Width.ToString());
            htmlstr = htmlstr.Replace("{@Height}", Height.ToString());
            // The URL sits in attribute values, so it is HTML-encoded; null becomes empty.
            htmlstr = htmlstr.Replace("{@VideoUrl}", System.Net.WebUtility.HtmlEncode(VideoUrl ?? ""));

            return htmlstr;
           
        }


        private static string EncodeJsString(string value)
        {
            var sb = new System.Text.StringBuilder();
            foreach (char c in value)
            {
                if (c == '\\' || c == '"' || c == '\'' || c == '<' || c == '>' || c == '&' || c < ' ' || c == '\u2028' || c == '\u2029')
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 默认的Flv播放器
        /// </summary>
        /// <returns></returns>
        private static string GetCuPlayerHtml(string PlayerID, int Width, int Height, string VideoUrl)
        {
            string htmlstr = "";

            // This div is the target of so.write, which replaces its fallback text with the
            // player.
            htmlstr += "\r\n  <div class=\"video\" id=\"{@PlayerID}\"><h4>您的Flash Player版本过低</h4><a target=_blank href=\"http://www.adobe.com/go/getflashplayer\">请点此进行网页播放器升级</a></div>";
            htmlstr += "\r\n  <script type=\"text/javascript\">";
            htmlstr += "\r\n  var so = new SWFObject(\"/content/player/cuplayerminiv4/CuPlayerMiniV4.swf\",\"CuPlayerV4\",\"{@Width}\",\"{@Height}\",\"9\",\"#000000\");";
            htmlstr += "\r\n  so.addParam(\"allowfullscreen\",\"true\");";
            htmlstr += "\r\n  so.addParam(\"allowscriptaccess\",\"always\");";
            htmlstr += "\r\n  so.addParam(\"wmode\",\"opaque\");";
            htmlstr += "\r\n  so.addParam(\"quality\",\"high\");";
            htmlstr += "\r\n  so.addParam(\"salign\",\"lt\");";
            // The // comment is part of the emitted JavaScript and ends at the \r\n that begins
            // the next piece.
            htmlstr += "\r\n  so.addVariable(\"CuPlayerSetFile\",\"/content/player/cuplayerminiv4/CuPlayerSetFile.xml\"); //播放器配置文件地址,例SetFile.xml、SetFile.asp、SetFile.php、SetFile.aspx";
            htmlstr += "\r\n  so.addVariable(\"CuPlayerWidth\",\"{@Width}\"); ";
            htmlstr += "\r\n  so.addVariable(\"CuPlayerHeight\",\"{@Height}\"); ";
            htmlstr += "\r\n  so.addVariable(\"CuPlayerAutoPlay\",\"yes\"); ";
            htmlstr += "\r\n  so.addVariable(\"CuPlayerImage\",\"/content/player/cuplayerminiv4/images/start.jpg\");";
            htmlstr += "\r\n  so.addVariable(\"CuPlayerLogo\",\"/content/player/cuplayerminiv4/images/logo.png\"); ";
            htmlstr += "\r\n  so.addVariable(\"CuPlayerPosition\",\"bottom-right\");";
            htmlstr += "\r\n  so.addVariable(\"CuPlayerFile\", \"{@VideoUrl}\");";
            htmlstr += "\r\n  so.write(\"{@PlayerID}\");";
            htmlstr += "\r\n  </script> ";
            // Both {@PlayerID} occurrences, the div id and the so.write argument, receive the same
            // "CuPlayer_" id.
            htmlstr = htmlstr.Replace("{@PlayerID}", "CuPlayer_" + PlayerID);
            htmlstr = htmlstr.Replace("{@Width}", Width.ToString());
            htmlstr = htmlstr.Replace("{@Height}", Height.ToString());
            // The URL sits inside a double-quoted JavaScript string, hence EncodeJsString rather
            // than HTML encoding.
            htmlstr = htmlstr.Replace("{@VideoUrl}", EncodeJsString(VideoUrl??""));
            


            return htmlstr;

        }

       


        


    }
}
