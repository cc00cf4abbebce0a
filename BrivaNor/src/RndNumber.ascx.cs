/*
 * Serves a verification code as a PNG image when the page is first requested. Page_Load makes a
 * six-character code, saves it in a one-hour cookie and passes the upper-cased code to
 * CreateImage. CreateImage draws each character in a colour from GetRandomColor, writes the PNG
 * bytes as the whole response and ends the request, so no page markup follows.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using System.Drawing;
using BrivaNor.BLL;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor
{
    public class ascx_RndNumber : Class1
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks get no new code or image, so the code in the cookie stays as it was.
            if (!IsPostBack)
            {
                string ValidateCode = GetRandomstrV2(6);
                //存储cookie  
                HttpCookie cookie = new HttpCookie("yzmCookiestr");
                cookie.Expires = System.DateTime.Now.AddHours(1.00);
                // The cookie keeps the lower-case code, while the image shows it in upper case.
                cookie["ImgCode"] = ValidateCode;
                Response.Cookies.Add(cookie);
                CreateImage(ValidateCode.ToUpper());
            }
        }

        //获取产生的随机数,该数字型，限制长度
        public string GetRandomstr(int Num_Length)
        {
            string result = string.Empty;//返回值
            Random newRandom = new Random();
            for (int i = 0; i < Num_Length; i++)
            {
                // Each pass appends one digit from 0 to 9, so the result is Num_Length digits
                // long.
                result = result + newRandom.Next(10).ToString();
            }
            return result;
        }
        //生成验证码
        public string GetRandomstrV2(int Num_Length)
        {
            // The GUID text is lower-case hex with hyphens, and all zeros are removed before
            // cutting. If the first group held three or more zeros, the hyphen falls inside the
            // first six characters.
            return Guid.NewGuid().ToString().Replace("0", "").Replace("o", "").Replace("O", "").Substring(0, Num_Length).ToLower();

        }
        //随机颜色
        public Color GetRandomColor()
        {
            Random RandomNum_First = new Random();
            // The pause of up to 49 ms lets the second time-seeded Random pick up a different seed
            // than the first.
            System.Threading.Thread.Sleep(RandomNum_First.Next(50));//让其有所间断,产生不同的种子
            Random RandomNum_Sencond = new Random();
            //为了在白色背景上显示,尽量生成深色
            int int_Red = RandomNum_First.Next(256);//红
            int int_Green = RandomNum_Sencond.Next(256);//绿
            // Blue makes the channel total about 400, limited to 0–255, to keep the colour dark.
            // For example, red 100 and green 50 give blue 250. Red 50 and green 20 would give 330,
            // which is capped to 255.
            int int_Blue = (int_Red + int_Green > 400) ? 0 : 400 - int_Red - int_Green;//蓝 
            int_Blue = (int_Blue > 255) ? 255 : int_Blue;
            return Color.FromArgb(int_Red, int_Green, int_Blue);
        }
        //因为验证码是生产出来的，所以，我们还需要用这些编码产生出一张图片来，为此.NET也提供了相应的类，可以用来制作一张图片
        public void CreateImage(string str_ValidateCode)
        {
            // Height is 108 pixels, and each character gets a 54-pixel slot, so six characters
            // give a width of 324.
            int int_ImageHeight = 6 * (6 + 12);
            int int_ImageWidth = 6 * ((str_ValidateCode.Length) * 9 + 0);//图片宽度
            Random newRandom = new Random();//生成随机数

            Bitmap objBitmap = new Bitmap(int_ImageWidth, int_ImageHeight);//新建一个图片
            Graphics objGraphics = Graphics.FromImage(objBitmap);//新建一个画板
            objGraphics.Clear(Color.White);//定义画板背景色
            Font objFont = new Font("Verdana", 6 * 9);

            //逐个输出随机数
            for (int intLoop = 0; intLoop < str_ValidateCode.Length; intLoop++)
            {
                //输出每一个字符
                string str_Char = str_ValidateCode.Substring(intLoop, 1);
                Brush objBrush = new SolidBrush(GetRandomColor());//字符随机颜色
                // Characters start 48 pixels apart and 12 pixels from the top.
                Point objPoint = new Point(6 * intLoop * 8, 6 * 2);//字符位置
                objGraphics.DrawString(str_Char, objFont, objBrush, objPoint);
                objBrush.Dispose();
            }

            MemoryStream ms = new MemoryStream();//创建内存流
            objBitmap.Save(ms, ImageFormat.Png);//加载图片到内存流中
            Response.ClearContent(); //需要输出图像信息 要修改HTTP头 
            Response.ContentType = "image/Png";
            Response.BinaryWrite(ms.ToArray());//客户端输出图片

            objGraphics.Dispose();//销毁画板
            objBitmap.Dispose();//销毁图片
            objFont.Dispose();
            ms.Dispose();
            // Ends the response right after the image bytes, so nothing else is sent with it.
            Response.End();
        }
    }
}
