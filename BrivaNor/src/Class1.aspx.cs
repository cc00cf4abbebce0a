/*
 * Produces a six-character code on the first request, keeps it in a cookie valid for one hour, and
 * sends it back as a PNG picture instead of page markup. Page_Load picks the code with
 * GetRandomstrV2, stores its lowercase form and passes the uppercase form to CreateImage.
 * CreateImage draws each character in a colour from GetRandomColor and ends the response.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BrivaNor
{
    public class ascx_RndNumber : Class1
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks set no cookie and draw no image.
            if (!IsPostBack)
            {
                string rad = GetRandomstrV2(6);
                HttpCookie yzmltime = new HttpCookie("yzmCookiestr");
                //设置验证码有效时间
                yzmltime.Expires = DateTime.Now.AddHours(1);
                //保存验证码到cookie
                yzmltime["ImgCode"] = rad;
                // The cookie must be added before CreateImage, because CreateImage ends the
                // response.
                Response.Cookies.Add(yzmltime);
                CreateImage(rad.ToUpper());
            }
        }
        /// <summary>
        /// 获取随机数字验证码(性能高)
        /// </summary>
        /// <param name="Num_Length"></param>
        /// <returns></returns>
        public string GetRandomstr(int Num_Length)
        {
            string r = string.Empty;
            Random rad = new Random();
            for (int i = 0; i < Num_Length; i++)
                r += rad.Next(10);
            return r;
        }
        /// <summary>
        /// 获取随机字母数字验证码(性能低)
        /// </summary>
        /// <param name="Num_Length"></param>
        /// <returns></returns>
        public string GetRandomstrV2(int Num_Length)
        {
            string result = Guid.NewGuid().ToString();
            // Every 0, o and O is removed before the first Num_Length characters are taken.
            result = result.Replace("0", "");
            result = result.Replace("o", "");
            result = result.Replace("O", "");
            return result.Substring(0, Num_Length).ToLower();
        }

        /// <summary>
        /// 颜色生成
        /// </summary>
        /// <returns></returns>
        public Color GetRandomColor()
        {
            Random RandomNum_First = new Random();
            // The pause means the second generator is created later than the first.
            System.Threading.Thread.Sleep(RandomNum_First.Next(50));
            Random RandomNum_Sencond = new Random();

            //  为了在白色背景上显示，尽量生成深色
            int int_Red = RandomNum_First.Next(256);  // int_Red值为从0到255的随机整数
            int int_Green = RandomNum_Sencond.Next(256);
            // Blue brings the channel sum to 400 where it can. Red 100 and green 150 give blue
            // 150. Red 250 and green 200 sum past 400, so blue is 0. Red 50 and green 30 give 320,
            // which the next line caps at 255.
            int int_Blue = (int_Red + int_Green > 400) ? 0 : 400 - int_Red - int_Green;
            int_Blue = (int_Blue > 255) ? 255 : int_Blue;

            return Color.FromArgb(int_Red, int_Green, int_Blue);
        }
        /// <summary>
        /// 返回验证码图片
        /// </summary>
        /// <param name="str_ValidateCode">验证码</param>
        public void CreateImage(string str_ValidateCode)
        {
            //  interval：像素之间的间隔
            int interval = 6;
            // With six characters the bitmap is 6 × 54 = 324 pixels wide and 108 pixels high.
            int int_ImageWidth = interval * (str_ValidateCode.Length * 9); //验证码位图宽度，由字符个数决定
            int int_ImageHeight = interval * 18;  //  验证码位图高度，高度固定

            Random RandomNum_First = new Random();

            //  创建位图、画笔、字体
            Bitmap oBitmap = new Bitmap(int_ImageWidth, int_ImageHeight);
            Graphics graph = Graphics.FromImage(oBitmap);
            graph.Clear(Color.White);
            Font objFont = new Font("Verdana", 9 * interval);

            //  将验证码的各个字符用单个效果绘制出来
            for (int int_index = 0; int_index < str_ValidateCode.Length; int_index++)
            {
                string str_char = str_ValidateCode.Substring(int_index, 1);
                Brush objBrush = new SolidBrush(GetRandomColor());  //画笔颜色
                // Characters sit 48 pixels apart from the left edge and 12 pixels down. The sixth
                // character starts at 240 pixels.
                Point objPoint = new Point(int_index * 8 * interval, interval * 2);
                graph.DrawString(str_char, objFont, objBrush, objPoint);
                objBrush.Dispose();
            }
            //保存图片数据
            MemoryStream stream = new MemoryStream();
            oBitmap.Save(stream, ImageFormat.Png);
            //输出图片流
            Response.ClearContent();
            Response.ContentType = "image/Png";
            // The whole PNG is written as the body. Response.End then stops the page so no markup
            // follows.
            Response.BinaryWrite(stream.ToArray());
            graph.Dispose();
            oBitmap.Dispose();
            objFont.Dispose();
            stream.Dispose();
            Response.End();
        }

        public ascx_RndNumber()
        {
        }
    }
}
