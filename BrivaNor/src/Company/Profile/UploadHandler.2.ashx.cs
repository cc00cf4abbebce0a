/*
 * Receives a company video upload, posted as the "Filedata" file. It checks type, "flv" extension
 * and a size limit from SizeConfig, then saves it under ~/company/movie/ with a name made from the
 * username and a timestamp. Next it records the file name in the Video table for that user as a
 * company entry: it updates the existing row and deletes the old file, or inserts a new row. The
 * response body is "1" after a save, "0" when no file was posted, and empty when the check fails.
 */
using System;
using System.Linq;
using System.Web;
using System.IO;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data;

namespace BrivaNor.Company.Profile
{
    /// <summary>
    /// 上传视频文件
    /// </summary>
    public class UploadHandler : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Charset = "utf-8";
            String pname = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            HttpPostedFile file = context.Request.Files["Filedata"];

            // C_Flv is parsed with int.Parse as the size limit, so a non-numeric setting throws
            // here.
            BrivaNor.BLL.Config.SizeConfig zcvariable = new BrivaNor.BLL.Config.SizeConfig();
            bool flag = Code.UpLoadFile.upLoadFile(
                file,
                "application/octet-stream",
                "flv",
                int.Parse(zcvariable.C_Flv)
                );

            if (flag)
            {
                // The trailing backslash lets the file name be appended directly when saving and
                // deleting.
                String SavePath = System.Web.HttpContext.Current.Server.MapPath("~/company/movie/") + @"\";
                if (file != null)
                {
                    if (!Directory.Exists(SavePath))
                        Directory.CreateDirectory(SavePath);

                    // The format runs from a four-digit year down to seven fractional-second
                    // digits, keeping names from one user distinct per upload; the raw username is
                    // used here, before FormatStr below.
                    String FileName = string.Format("{0}_{1}.flv", pname, DateTime.Now.ToString("yyyyMMddHHmmssfffffff"));

                    file.SaveAs(SavePath + FileName);
                    ClassLibrary1.strClass.LogText(SavePath + FileName);
                    //出入数据库
                    pname = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(pname);
                    // Only the formatted username is stored and matched in the database, so
                    // lookups use the same form as inserts.
                    SqlDataReader userdr=(SqlDataReader)Code.DbHelper.ExecuteReader(CommandType.Text, "select * from Video where UserName=@UserName and UserClass='企业'", new DbParameter[] { new SqlParameter("@UserName", pname ?? "") });
                    if (userdr.Read())
                    {
                        String oldName = userdr["VideoName"].ToString();
                        // Deletes the previous video only when a name was stored and it differs
                        // from the new one, so the new file is never removed.
                        if (!String.IsNullOrEmpty(oldName) && oldName != FileName)
                            File.Delete(SavePath + oldName);
                        Code.DbHelper.ExecuteNonQuery(CommandType.Text, "update Video set VideoName=@VideoName where UserName=@UserName and UserClass='企业'", new DbParameter[] { new SqlParameter("@VideoName", FileName), new SqlParameter("@UserName", pname ?? "") });
                    }
                    else
                    {
                        Code.DbHelper.ExecuteNonQuery(CommandType.Text, "insert into Video (UserName,UserClass,VideoClass,VideoName,Videotj) values(@UserName,'企业','企业简介',@VideoName,0)", new DbParameter[] { new SqlParameter("@UserName", pname ?? ""), new SqlParameter("@VideoName", FileName) });
                    }
                    // Closed after the update or insert, so the reader stays open while those
                    // commands run.
                    userdr.Close();
                    context.Response.Write("1");
                }
                else
                {
                    context.Response.Write("0");
                }
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler for each request instead of sharing
        /// one.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
