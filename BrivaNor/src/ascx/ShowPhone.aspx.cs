/*
 * Draws the text from the value query string as a small green image. When the text returned by
 * HHLimit.Command.s_copyright() contains "未", the value is drawn as given. Otherwise it is first
 * decoded from Base64 as UTF-8. EncodingToBase64 applies the same test, so a value encoded by it
 * is decoded back here.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
namespace BrivaNor.ascx
{
    public partial class ShowPhone : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (HHLimit.Command.s_copyright().Contains("未"))
            {
                string phone = MyFormatstr(Request.QueryString["value"]);
                ShowPic(phone);
            }
            else
                {
                    string phone = DecodingFromBase64(MyFormatstr(Request.QueryString["value"]));
                    ShowPic(phone);
                }
        }

        public void ShowPic(string str)
        {
            Bitmap bmp = null;
            Graphics g = null;
            Font font = null;
            SolidBrush brush = null;
            // Width is 10 pixels per character with a 9-pixel minimum for empty text; for example,
            // 11 digits give a 110 by 20 bitmap.
            double len = str.Length > 0 ? str.Length * 10 : 9;
            try
            {
                font = new Font("宋体", 11);
                bmp = new Bitmap((int) len, 20, PixelFormat.Format32bppArgb);
                g = Graphics.FromImage(bmp);

                brush = new SolidBrush(Color.Green);
                g.DrawString(str, font, brush, 0, 0);

                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Png);
                Response.ClearContent();
                Response.ContentType = "image/gif";
                Response.BinaryWrite(ms.ToArray());
                Response.End();
                
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch(Exception ex)
            {
                // Any other failure writes the exception text in place of an image.
                Response.Write(ex.ToString());
            }
            finally
            {
                // The GDI+ objects are disposed whether drawing succeeded or not.
                if (g != null)
                    g.Dispose();
                if (bmp != null)
                    bmp.Dispose();
                if (brush != null)
                    brush.Dispose();
                if (font != null)
                    font.Dispose();
            }
        }
        public static string EncodingToBase64(object str)
        {
            // Replacing a value whose text is empty with "" lets the string cast below succeed for
            // it.
            if (string.IsNullOrEmpty(str.ToString()))
                str = "";
            if (HHLimit.Command.s_copyright().Contains("未"))
            {
                return str.ToString();
            }
            else
            {
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes((string)str));
            }
            
        }
        /// <summary>
        /// Malformed or null Base64 returns an empty string instead of throwing, so ShowPic then
        /// draws a 9-pixel-wide blank image.
        /// </summary>
        public static string DecodingFromBase64(string base64str)
        {
            try
            {
                byte[] bytes = Convert.FromBase64String(base64str);
                return System.Text.Encoding.UTF8.GetString(bytes);
            }
            catch
            {
                return "";
            }
        }
    }
}
