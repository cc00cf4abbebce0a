/*
 * Renders the "data" query-string value as a QR code and returns it as raw PNG bytes instead of
 * the page markup. When "data" is missing or empty, nothing is written here and the page renders
 * normally.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using ThoughtWorks.QRCode.Codec;

namespace WxPayAPI
{
    public partial class MakeQRCode : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["data"]))
            {
                string Data = Request.QueryString["data"];
                QRCodeEncoder e1 = new QRCodeEncoder();
                e1.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                e1.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                e1.QRCodeVersion = 0;
                // Each QR module is drawn as a 4×4 pixel block.
                e1.QRCodeScale = 4;
                // Encoding.Default is the server's system code page, so non-ASCII input is encoded
                // with whatever that code page maps.
                using (Bitmap bmp = e1.Encode(Data, System.Text.Encoding.Default))
                using (MemoryStream ms = new MemoryStream())
                {
                    bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    Response.BinaryWrite(ms.ToArray());
                }
                // Ends the response so that no page HTML follows the image bytes.
                Response.End();
            }
        }
    }
}
