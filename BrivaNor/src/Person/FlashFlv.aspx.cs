/*
 * Handles a logged-in person's video submission. Every first load checks that the cookie user has
 * a Person_Basemeans row. When the form posts action sendFlv, the named .flv file is moved from
 * the folder given by FMSUrl in Config/UIConfig.config into the site's movie folder and recorded
 * in the Video table. Each user keeps one 个人 video row: a first upload inserts it, and a later one
 * deletes the old file and renames the row. User text placed into SQL goes through SqlText.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace BrivaNor.Person
{
    public partial class FlashFlv : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MyUserLogin();
            if (!IsPostBack)
            {
                string sessname = Request.Cookies["User"]["name"];
                // Only checks that a row exists for the cookie name. A user without one is sent
                // back with a message, and nothing else runs.
                SqlDataReader dr = MyDataReader("select pname from Person_Basemeans where pname = '" + SqlText(sessname) + "'");
                if (!dr.Read())
                {
                    dr.Close();
                    JsWindows("数据未填写完整，不能使用该功能。", "Default.aspx");
                    return;
                }
                dr.Close();
                if (Request.Form["action"] == "sendFlv") //关键要加flv后缀名
                {
                    //FMS Url
                    string FMSVieoPath = null;
                    // FMSVieoPath stays null when the config file is missing. Concatenating null
                    // with a string treats it as empty, so the move source is then just the bare
                    // file name.
                    string strFilePathName = Server.MapPath("~/Config/UIConfig.config");
                    if (System.IO.File.Exists(strFilePathName))
                    {
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        doc.Load(strFilePathName);
                        // Reads the value attribute of the appSettings entry keyed FMSUrl. The
                        // path is used as a plain prefix, so it needs its own trailing separator
                        // for the joined name to point inside the folder.
                        FMSVieoPath = doc.SelectSingleNode("configuration/appSettings/add[@key='FMSUrl']").Attributes["value"].Value;
                    }

                    //movie
                    if (!System.IO.Directory.Exists(Server.MapPath("movie")))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath("movie"));
                    }

                    //根据后缀名生成文件
                    string movieName = Request.Form["moviename"] ?? "";
                    // Rejecting invalid file-name characters keeps path separators out of the name
                    // used in both the source and destination paths.
                    if (movieName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                    {
                        Response.Redirect("../Default.aspx", true);
                        return;
                    }
                    // The suffix is added here, so the posted name comes without it. For example,
                    // moviename abc becomes abc.flv.
                    string newFileName = movieName + ".flv";
                    // A file already holding this name is removed first, because File.Move fails
                    // when the destination exists.
                    if (System.IO.File.Exists(Server.MapPath("movie\\" + newFileName)))
                    {
                        System.IO.File.Delete(Server.MapPath("movie\\" + newFileName));
                    }

                    using (dr = MyDataReader("select * from video where UserName = '" + SqlText(sessname) + "' and UserClass='个人'"))
                    {
                        try
                        {
                            // No Video row for this user with class 个人 means a first upload. The
                            // file is moved in, then one row is inserted with the fixed values
                            // shown.
                            if (!dr.Read())//没有视频记录
                            {
                                System.IO.File.Move(FMSVieoPath + newFileName, Server.MapPath("movie\\" + newFileName));
                                MysqlExecute("insert into [Video] values('" + SqlText(sessname) + "','个人','个人简介','" + SqlText(newFileName) + "',0)");
                            }
                            else
                            {
                                // For a replacement, the file named in the old VideoName is
                                // deleted before the new one moves in, and then the row is updated
                                // to the new name.
                                System.IO.File.Delete(Server.MapPath("movie\\" + dr["VideoName"].ToString()));
                                System.IO.File.Move(FMSVieoPath + newFileName, Server.MapPath("movie\\" + newFileName));
                                MysqlExecute("update [Video] set VideoName='" + SqlText(newFileName) + "' where UserName='" + SqlText(sessname) + "' and UserClass='个人'");
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error text is written out, but the finally block still redirects
                            // afterwards.
                            Response.Write(ex.Message);
                        }
                        finally
                        {
                            Response.Redirect("../Default.aspx", true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; null
        /// becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
    }
}
