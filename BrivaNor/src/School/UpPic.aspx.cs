/*
 * Replaces a school's logo image. Page_Load reads the current slimg file name for the school in
 * the slname cookie on every request. Button1_Click reads it again as the old logo, validates the
 * upload and saves it under Logo/ with a fresh name. It then passes the saved file to netHack,
 * stores the new name and deletes the old file.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using BrivaNor.Code;
using System.Data.SqlClient;
using ClassLibrary1;
using System.IO;
using HHLimit;
namespace BrivaNor.School
{
    public partial class UpPic : Class1
    {
        /// <summary>
        /// Current logo file name, replaced by the generated name during an upload.
        /// </summary>
        public string imgName;
        public string slCookieName;
        private SqlDataReader dr;
        protected void Page_Load(object sender, EventArgs e)
        {
            MySlLogin();
            Model_Time.StartTime = DateTime.Now;
            slCookieName = Request.Cookies["slname"]["name"];
            dr = DbHelper.ExecuteReader(CommandType.Text, "select slimg from School_Basemeans where sllogname=@name", new SqlParameter("@name", slCookieName ?? ""));
            using (SqlDataReader SqlStr = dr)
            {
                if (dr.Read())
                {
                    imgName = dr[0].ToString();
                }
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (File1.PostedFile.FileName != "")
            {
                //先读取更改前的logo图片名称，更新成功后再删除
                string logo = null;
                dr = DbHelper.ExecuteReader(CommandType.Text, "select slimg from [School_Basemeans] where sllogname=@name", new SqlParameter("@name", slCookieName ?? ""));
                using (SqlDataReader SqlStr = dr)
                {
                    if (dr.Read())
                    {
                        logo = dr["slimg"].ToString();
                    }
                }
                // The last argument, 51200 bytes, is 50 × 1024, the 50K the rejection message
                // names.
                bool avail = BrivaNor.Code.UpLoadFile.upLoadFile(File1, "image/pjpeg,image/jpeg,image/gif", "jpg,gif", 51200);
                if (avail)//通过
                {
                    string filename = File1.PostedFile.FileName;
                    string extention = filename.Substring(filename.LastIndexOf('.'));
                    // The name joins a 14-digit timestamp, a 32-character hex GUID and the
                    // original extension with its dot, so two uploads in the same second still get
                    // different names.
                    imgName = DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + extention;
                    File1.PostedFile.SaveAs(Server.MapPath("Logo/") + imgName);

                     //上传的文件后执行木马程序扫描
                    string fileLast = Server.MapPath("Logo\\" + imgName);
                    netHack _netHack = new netHack();
                    bool a = _netHack.ReadFile(fileLast, "院校用户：" + slCookieName, Server.MapPath("\\hacktxt.txt"));
                    // When ReadFile returns true, the saved file is removed and the account is
                    // sent to the logout action before the database is touched.
                    if (a == true)
                    {
                        File.Delete(fileLast);//删除上传的文件
                        JsWindows("【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】", "Default.aspx?Action=LoginOut");
                        return;
                    }
                }
                else//未通过
                {
                    JsWindows("检测到上传的文件不符合标准，请上传jpg gif类型的图片，大小不应超过50K", "Default1.aspx");
                    return;
                }
                // The new name is stored before the old file is removed, and the old one is
                // deleted only when its name differs. An empty or null old name yields the Logo
                // folder path itself, which File.Exists reports as false, so nothing is deleted.
                MysqlExecute("update School_Basemeans set slimg='" + SqlText(imgName) + "' where sllogname='" + SqlText(slCookieName) + "'");
                if (logo != imgName && File.Exists(Server.MapPath("Logo/") + logo)) File.Delete(Server.MapPath("Logo/") + logo);
                JsWindows("图片Logo上传成功", "Manage.aspx");
            }
        }

        /// <summary>
        /// Doubles single quotes so a value fits inside a quoted SQL literal; null gives null.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
