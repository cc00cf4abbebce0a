/*
 * Handles an employer's video upload. The posted "Filedata" file must first pass UpLoadFile's
 * type, extension and size check, and is then saved in the company movie folder under a new name.
 * If the user already has a Video row, its old file is deleted and the row is pointed at the new
 * file; otherwise a new row is inserted.
 */
using System;
using System.Linq;
using System.Web;
using BrivaNor.BLL.Config;
using BrivaNor.BLL.Company;
using BrivaNor.Code;
using ClassLibrary1;
using BrivaNor.BLL.CommonFunction.Str;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace BrivaNor.Company.Profile
{
    public class UploadHandler : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Charset = "utf-8";
            string UserName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            HttpPostedFile f = context.Request.Files["Filedata"];
            SizeConfig config = new SizeConfig();
            // The size limit comes from SizeConfig.C_Flv, which Int32.Parse needs to be numeric or
            // it throws; if the check fails, nothing is written to the response.
            if (UpLoadFile.upLoadFile(f, "application/octet-stream", "flv", Int32.Parse(config.C_Flv)))
            {
                string diskPath = HttpContext.Current.Server.MapPath("~/company/movie/") + "\\";
                if (f != null)
                {
                    if (!Directory.Exists(diskPath))
                    {
                        Directory.CreateDirectory(diskPath);
                    }
                    // The new name is the raw user name, an underscore, a timestamp to the tick
                    // and ".flv".
                    string getFileName = UserName + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmssfffffff") + ".flv";//获取新文件名
                    f.SaveAs(diskPath + getFileName);
                    strClass.LogText(diskPath + getFileName);
                    // The raw name has already gone into the file name; only the queries below use
                    // the formatted value.
                    UserName = StrEncode.FormatStr(UserName);
                    SqlDataReader dr = DbHelper.ExecuteReader(CommandType.Text, "select * from Video where UserName=@UserName and UserClass='企业'", new SqlParameter[] { new SqlParameter("@UserName", UserName) });
                    if (dr.Read())
                    {
                        // The old file is removed before the row is repointed, so only the newest
                        // video stays on disk (a row saved from the address box has no file yet; a
                        // name equal to the new one is the file just saved).
                        if (dr["VideoName"].ToString() != "" && dr["VideoName"].ToString() != getFileName) File.Delete(diskPath + dr["VideoName"].ToString());
                        DbHelper.ExecuteNonQuery(CommandType.Text, "update Video set VideoName=@VideoName where UserName=@UserName and UserClass='企业'", new SqlParameter[] { new SqlParameter("@VideoName", getFileName), new SqlParameter("@UserName", UserName) });
                    }
                    else
                    {
                        DbHelper.ExecuteNonQuery(CommandType.Text, "insert into Video (UserName,UserClass,VideoClass,VideoName,Videotj) values(@UserName,'企业','企业简介',@VideoName,0)", new SqlParameter[] { new SqlParameter("@UserName", UserName), new SqlParameter("@VideoName", getFileName) });
                    }
                    dr.Close();
                    context.Response.Write("1");
                    return;
                }
                else
                {
                    context.Response.Write("0");
                }
            }
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
