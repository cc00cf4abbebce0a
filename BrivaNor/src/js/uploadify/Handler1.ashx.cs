/*
 * Upload endpoint: it saves the posted "Filedata" file under the folder path named in the request
 * with a timestamp .mp4 name and writes that name back, writes "0" when no file is posted, and
 * refuses any content type but application/octet-stream.
 */
using System;
using System.Web;
using System.Web.Services;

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
            HttpPostedFile fileData = context.Request.Files["Filedata"];
            String uploadPath = HttpContext.Current.Server.MapPath(context.Request["folder"]) + "\\"; ;
            string type = fileData != null ? fileData.ContentType : null; //这里限制了一下文件的上传格式，传什么格式都无所谓。哪怕不做判断都行
            if (type != null && type != "application/octet-stream")
            {
                context.Response.Write("格式不对，必须是mp4");
                // Response.End stops here, so a refused upload is not saved.
                context.Response.End();
            }
            // The name is the current time down to seven fractional-second digits plus ".mp4".
            string fileName = DateTime.Now.ToString("yyyyMMddHHmmssfffffff") + ".mp4";
            if (fileData != null)
            {
                if (!System.IO.Directory.Exists(uploadPath))
                {
                    System.IO.Directory.CreateDirectory(uploadPath);
                }
                fileData.SaveAs(uploadPath + fileName);
                context.Response.Write(fileName);
            }
            else
            {
                context.Response.Write("0");
            }
        }

        public bool IsReusable
        {
            get
            {
                // False means ASP.NET does not reuse this instance for other requests.
                return false;
            }
        }
    }
}
