/*
 * Receives one FLV upload for the signed-in company account, saves it under ~/Company/movie with
 * the user name as a prefix, and records it in the Video table. The response body is 1 on success
 * and 0 when there is no file or the file name is not a bare name. Nothing is written when
 * UpLoadFile.upLoadFile rejects the upload against the size from SizeConfig. If the user already
 * has a Video row, the previous file is deleted and the row is updated; otherwise a row is
 * inserted. SqlEscape and IsPlainFileName check the text that goes into SQL and into file paths.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor.Code;
using System.IO;
using ClassLibrary1;
namespace BrivaNor.Company
{
    public partial class UpLoadFlv : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The user name is read only after the login check, and it is used in both the file
            // name and the SQL.
            BrivaNor.BLL.Company.Account.CheckLogin();
            string sqlSessionName1 = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();

            HttpPostedFile file = Request.Files["Filedata"];
            BrivaNor.BLL.Config.SizeConfig swfsize = new BrivaNor.BLL.Config.SizeConfig();
            // The size limit comes from the C_Flv config string and is parsed with int.Parse, so a
            // non-numeric setting throws before any file is handled.
            bool isPass = UpLoadFile.upLoadFile(file, "application/octet-stream", "flv", int.Parse(swfsize.C_Flv));
            if (isPass)
            {
                // The target folder is created on first use, so the first upload on a new server
                // does not fail.
                string sFolder = HttpContext.Current.Server.MapPath("~/Company/movie") + "\\";
                if (file != null)
                {
                    if (!Directory.Exists(sFolder))
                    {
                        Directory.CreateDirectory(sFolder);
                    }
                    // Path.GetFileName drops any client-side path. For example, user u1 uploading
                    // C:\clips\intro.flv gives u1_intro.flv.
                    string NewFilename = sqlSessionName1 + "_" + Path.GetFileName(file.FileName);
                    // Rejects a combined name that holds invalid file-name characters or a
                    // directory part, for example a user name containing a slash.
                    if (!IsPlainFileName(NewFilename))
                    {
                        Response.Write("0");
                        return;
                    }
                    file.SaveAs(sFolder + NewFilename);
                    using (SqlDataReader dr = DbHelper.ExecuteReader(CommandType.Text, "select * from Video where UserName='" + SqlEscape(sqlSessionName1) + "' and UserClass='企业'"))
                    {
                        if (dr.Read())
                        {
                            string oldName = dr["VideoName"].ToString();
                            // The old file is deleted only when its stored name is a bare file
                            // name and differs from the new one. When the names match, SaveAs has
                            // already overwritten that file, and deleting it would remove the new
                            // upload.
                            if (IsPlainFileName(oldName) && !string.Equals(oldName, NewFilename, StringComparison.OrdinalIgnoreCase))
                            {
                                File.Delete(sFolder + oldName);
                            }
                            DbHelper.ExecuteNonQuery(CommandType.Text, "update Video set VideoName='" + SqlEscape(NewFilename) + "' where UserName='" + SqlEscape(sqlSessionName1) + "' and UserClass='企业'");
                        }
                        else
                        {
                            DbHelper.ExecuteNonQuery(CommandType.Text, "insert into Video (UserName,UserClass,VideoClass,VideoName,Videotj) values('" + SqlEscape(sqlSessionName1) + "','企业','企业简介','" + SqlEscape(NewFilename) + "',0)");
                        }
                    }
                    Response.Write("1");
                }
                else
                {
                    Response.Write("0");
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal. A null input
        /// returns null, which concatenates as an empty string.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// True only for a non-empty name that has no invalid file-name characters, is not . or ..,
        /// and has no directory part. A name that passes, appended to sFolder, names a file
        /// directly in that folder.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name != "." && name != ".."
                && Path.GetFileName(name) == name;
        }
    }
}
