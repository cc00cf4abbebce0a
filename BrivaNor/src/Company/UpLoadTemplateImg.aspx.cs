/*
 * Receives one uploaded image from the Filedata field and saves it under the folder named by the
 * folder request value. It writes "1" when saved, and "0" when no file arrived or the folder lies
 * outside ~/CompanyHome/Template. Nothing is written when upLoadFile rejects the file against the
 * gif, jpg, png list and the configured C_Flv size.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

namespace BrivaNor.Company
{
    public partial class UpLoadTemplateImg : System.Web.UI.Page
    {
        public int _ID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            string qyname = Request.Cookies["qyUser"]["name"];
            HttpPostedFile file = Request.Files["Filedata"];
            BrivaNor.BLL.Config.SizeConfig cc1 = new BrivaNor.BLL.Config.SizeConfig();
            bool FileResult = Code.UpLoadFile.upLoadFile(file, "application/octet-stream", "gif,jpg,png", int.Parse(cc1.C_Flv));
            //上传文件
            if (FileResult == true)
            {
                string FileDir = HttpContext.Current.Server.MapPath(Request["folder"]) + "\\";
                // The separator added after the root makes a sibling such as TemplateOld fail the
                // prefix test. The root itself still passes because FileDir ends with a backslash.
                if (file != null && Path.GetFullPath(FileDir).StartsWith(HttpContext.Current.Server.MapPath("~/CompanyHome/Template") + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))//只存入企业模板目录
                {
                    if (!Directory.Exists(FileDir))
                    {
                        Directory.CreateDirectory(FileDir);//不存在创建
                    }
                    // Keeps only the name part of the file name the client sent, dropping any
                    // directory part.
                    string filename = Path.GetFileName(file.FileName);
                    file.SaveAs(FileDir + filename);
                    Response.Write("1");
                }
                else
                {
                    Response.Write("0");
                }
            }
        }
    }
}
