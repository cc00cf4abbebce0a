/*
 * Receives a file posted as Filedata and saves it under the folder named by the folder request
 * value, replying in plain text. A file whose content type is not application/octet-stream gets an
 * error message. Otherwise the file is stored under a timestamp name with an .mp4 extension and
 * that name is written back. The reply is 0 when no file was posted.
 */
using System;
using System.Web;
using System.Web.Services;
using System.IO;

namespace BrivaNor.js.uploadify
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Handler1 : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Charset = "utf-8";
            HttpPostedFile file = context.Request.Files["Filedata"];
            string uploadPath = HttpContext.Current.Server.MapPath(context.Request["folder"]) + "\\";
            if (file != null && file.ContentType != "application/octet-stream")
            {
                context.Response.Write("格式不对，必须是mp4");
                // Response.End stops processing, so the save below is skipped for rejected files.
                context.Response.End();
            }

            // Seven fractional-second digits make name collisions between near-simultaneous
            // uploads unlikely. The extension is .mp4 whatever name the upload had.
            string fileName = DateTime.Now.ToString("yyyyMMddHHmmssfffffff") + ".mp4";

            if (file != null)
            {
                if (!Directory.Exists(uploadPath))
                {
                    Directory.CreateDirectory(uploadPath);
                }
                file.SaveAs(uploadPath + fileName);
                context.Response.Write(fileName);
            }
            else
            {
                context.Response.Write("0");
            }
        }

        public bool IsReusable {
            get {
                // Returning false makes ASP.NET create a new handler instance for each request.
                return false;
            }
        }
    }
}
