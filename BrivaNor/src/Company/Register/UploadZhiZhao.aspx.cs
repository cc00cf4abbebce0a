/*
 * Accepts a business licence image upload and answers with plain text instead of a page: "1|" plus
 * the file URL on success, or "0|" plus a message on failure. Only the first posted file is used.
 */
using System;
using BrivaNor.BLL.Company;

namespace BrivaNor.Company.Register
{
    public partial class UploadZhiZhao : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string msg = "";
            try
            {
                string file_name = Request.Form["file_upload"]; 
               
                if (Request.Files.Count == 0)
                {
                    msg = "0|请选择要上传的营业执照图片！";
                }
                else
                {           
                    string file_url = "";
                    string error = "";
                    bool IsCompany = false;
                    // UploadTempBusinessLicense reports either file_url or error through its ref
                    // parameters, and its return value picks which one goes into the reply.
                    if (FileManage.UploadTempBusinessLicense(Request.Files[0], ref file_url, ref error, ref IsCompany))
                    {
                        msg = "1|" + file_url;
                    }
                    else
                    {
                        msg = "0|" + error;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is traced and replaced by a generic failure message, so the client
                // always gets a reply starting with "0|" or "1|".
                System.Diagnostics.Trace.TraceError(ex.ToString());
                msg = "0|上传失败，有错误发生！";
            }
           
            // Clearing the buffer and ending the response keeps page markup out of the reply.
            Response.Clear();
            Response.Write(msg);
            Response.End();

        }
    }
}
