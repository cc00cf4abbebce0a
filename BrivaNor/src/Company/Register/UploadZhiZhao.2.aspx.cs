/*
 * Receives one uploaded business licence image and answers with plain text, not a page. The answer
 * is "1|" plus the stored temporary file name on success, or "0|" plus a message on failure.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;

namespace BrivaNor.Company.Register
{
    public partial class UploadZhiZhao : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
            string result = "";
            try
            {
                string aa = Request.Form["file_upload"];
                // Only Request.Files[0] is passed on; any further files are ignored.
                if (Request.Files.Count == 0)
                {
                    result = "0|请选择要上传的营业执照图片！";
                }
                else
                {
                    string filename = "", errmsg = "";
                    bool isTooLarge = false;
                    if (BLL.Company.FileManage.UploadTempBusinessLicense(Request.Files[0], 
                        ref filename,ref errmsg , ref isTooLarge))
                    {
                        result = "1|" + filename;
                    }
                    else
                    {
                        result = "0|" + errmsg;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is written to the trace log, and the caller gets a generic failure
                // message.
                System.Diagnostics.Trace.TraceError(ex.ToString());
                result = "0|上传失败，有错误发生！";
            }

            // The buffer is cleared and the response ended, so the body holds only the result
            // string and no page markup.
            Response.Clear();
            Response.Write(result);
            Response.End();
            
        }
    }
}
