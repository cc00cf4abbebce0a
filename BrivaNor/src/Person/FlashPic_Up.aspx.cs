/*
 * Rebuilds a photo from form data and stores it as the logged-in user's picture. The form supplies
 * width, height and one field per row ("px0", "px1", …), each a comma-separated list of hex RGB
 * values. The pixels are copied into a 24-bit bitmap, which is saved as a JPEG under UpImage with
 * a name taken from the current file time. After the save, the user's previous picture file is
 * deleted unless it is nohead.jpg. The new file name is then written to the Person_Basemeans row
 * named by the User cookie.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ClassLibrary1;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BrivaNor.Person
{
    public partial class FlashPic_Up : BrivaNor.Class1
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            base.MyUserLogin();
            string s_user = Request.Cookies["User"].Values["name"];
            // int.Parse throws on a missing or non-numeric width or height.
            int imgWidth = int.Parse(Request["width"]);
            int imgHeight = int.Parse(Request["height"]);
            //每个像素在提交的数据中至少占一个字符，像素总数不能超过请求数据的长度
            long postedLength = (long)Request.ContentLength + Request.Url.Query.Length;
            if (imgWidth <= 0 || imgHeight <= 0 || (long)imgWidth * imgHeight > postedLength)
            {
                base.JsWindows("照片尺寸无效，请重新拍照", "Default1.aspx");
                return;
            }
            Bitmap oBmp = new Bitmap(imgWidth, imgHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Rectangle oRect = new Rectangle(0, 0, imgWidth, imgHeight);
            int sizeRxBytes = imgWidth * imgHeight * 3;
            byte[] RxBytes = new byte[sizeRxBytes];
            int count = 0;
            oBmp.MakeTransparent(System.Drawing.Color.White);
            for (int j = 0; j < imgHeight; j++)
            {
                try
                {
                    string[] tempPixel = Request["px" + j].Split(',');
                    for (int i = 0; i < imgWidth; i++)
                    {
                        string hex = tempPixel[i];
                        // Left-pads short values to six digits: "ff" becomes "0000ff", giving R 0,
                        // G 0 and B 255. Characters after the sixth are ignored.
                        while (hex.Length < 6)
                            hex = "0" + hex;
                        string strR = hex.Substring(0, 2);
                        string strG = hex.Substring(2, 2);
                        string strB = hex.Substring(4, 2);

                        RxBytes[count] = Convert.ToByte(Convert.ToInt32(strR, 16));
                        RxBytes[count + 1] = Convert.ToByte(Convert.ToInt32(strG, 16));
                        RxBytes[count + 2] = Convert.ToByte(Convert.ToInt32(strB, 16));
                        oBmp.SetPixel(i, j, Color.FromArgb(RxBytes[count], RxBytes[count + 1], RxBytes[count + 2]));
                        count += 3;
                    }
                }
                catch
                {
                    // Any missing row field, short row or bad hex digit ends up here and rejects
                    // the whole upload. The index of the failing row is written to the response
                    // before the bitmap is released.
                    Response.Write(j.ToString());
                    oBmp.Dispose();
                    base.JsWindows("照片数据无效，请重新拍照", "Default1.aspx");
                    return;
                }
            }
            // The name comes from DateTime.ToFileTime, a count of 100-nanosecond ticks, so two
            // uploads get the same name only if they land on the same tick.
            string filename = System.DateTime.Now.ToFileTime() + ".jpg";
            try
            {
                oBmp.Save(Server.MapPath(@"UpImage\")+ filename, ImageFormat.Jpeg);
            }
            catch (System.Exception ex)
            {
                base.JsWindows("出现异常：" + ex.Message, "Default1.aspx");
                return;
            }
            finally
            {
                // The bitmap is released whether the save succeeded or threw.
                oBmp.Dispose();
            }
            using (SqlDataReader dr = base.MyDataReader("select [picture] from [Person_Basemeans] where pname='" + SqlText(s_user) + "'"))
            {
            if (dr.Read())
            {
                // The old file is removed only after the new one is on disk. File.Delete does not
                // throw when the file is already gone.
                if (dr[0].ToString() != "nohead.jpg")
                {
                    string delPath = Server.MapPath(@"UpImage\" + dr[0].ToString());
                    File.Delete(delPath);
                }
            }  
            }

            base.MysqlExecute("update Person_Basemeans set picture='" + filename + "' where pname = '" + SqlText(s_user) + "'");

            base.JsWindows("照片已经保存了，请回到主页去查看。如不满意，请重新拍照", "Default1.aspx");
        }

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
