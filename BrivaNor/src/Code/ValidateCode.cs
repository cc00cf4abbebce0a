/*
 * Serves the admin login captcha as an HTTP handler. Each request makes a new four-character code,
 * keeps it in the AdminLoginCode cookie for twenty minutes, and returns it drawn in a PNG. Test
 * later compares the user's input with that cookie.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace BrivaNor.Code
{
    /// <summary>
    /// 后台登录验证码：作为处理程序（Admin/ValidateCode.ashx）时生成验证码图片并存入Cookie AdminLoginCode，Test核对输入
    /// </summary>
    public class ValidateCode : IHttpHandler
    {
        /// <summary>
        /// false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            // Format "N" gives 32 hex digits with no dashes, so the code is four characters from
            // 0-9 and a-f.
            string code = Guid.NewGuid().ToString("N").Substring(0, 4);
            HttpCookie cookie = new HttpCookie("AdminLoginCode", code);
            cookie.Expires = DateTime.Now.AddMinutes(20);
            context.Response.Cookies.Add(cookie);
            // A 60×22 white image with the code in Verdana 11 at (2,2), sent as image/png.
            using (Bitmap bmp = new Bitmap(60, 22))
            using (Graphics g = Graphics.FromImage(bmp))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(code, new Font("Verdana", 11), Brushes.Black, 2, 2);
                bmp.Save(ms, ImageFormat.Png);
                context.Response.ContentType = "image/png";
                context.Response.BinaryWrite(ms.ToArray());
            }
        }

        /// <summary>
        /// 输入的验证码与Cookie中的相同（不分大小写）时为true
        /// </summary>
        public bool Test(HttpCookie cookie, string code)
        {
            // A null or empty cookie fails, so an expired cookie never matches. Case is ignored,
            // so "AB12" matches "ab12".
            return cookie != null && !string.IsNullOrEmpty(cookie.Value) && string.Equals(cookie.Value, code, StringComparison.OrdinalIgnoreCase);
        }
    }
}
