/*
 * Applies an upgrade kept under the site's ~/upload folder. StartSql runs upgrade.sql against the
 * CMS database. forFileLength copies a directory tree over the application root, leaving that same
 * file out. SqlFile is shared, so the name StartSql reads is the one the copy skips at the top
 * level. StartSql and forFileLength report success or failure as text instead of throwing, and
 * nothing here makes the SQL run before the files are copied.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web;

namespace ClassLibrary1
{
    /// <summary>
    /// 在线升级：执行 ~/upload/upgrade.sql，再把 ~/upload 中的程序文件覆盖到网站
    /// </summary>
    public class upgrade
    {
        private const string SqlFile = "upgrade.sql";

        /// <summary>
        /// 数据库能否连接
        /// </summary>
        public bool CheckConnection()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(C1_DBHelp.CmsConString))
                {
                    // Leaving the using block disposes and closes the connection even on the early
                    // return.
                    conn.Open();
                    return true;
                }
            }
            catch
            {
                // Any exception, such as a bad connection string or an unreachable server, gives
                // false.
                return false;
            }
        }

        /// <summary>
        /// 执行升级SQL，成功时返回的文字含“完成”
        /// </summary>
        public string StartSql()
        {
            string file = HttpContext.Current.Server.MapPath("~/upload/" + SqlFile);
            if (!File.Exists(file))
            {
                return "没有找到升级文件 upload/" + SqlFile;
            }
            try
            {
                // The whole file is sent as one command text, so it must be a single batch that
                // SQL Server accepts as it stands.
                C1_DBHelp.ExecuteNonQuery(CommandType.Text, File.ReadAllText(file, Encoding.UTF8));
                return "数据库升级完成";
            }
            catch (Exception ex)
            {
                return "数据库升级失败：" + ex.Message;
            }
        }

        /// <summary>
        /// 把目录中的文件（升级SQL除外）覆盖到网站根目录的对应位置，完成时返回 OK
        /// </summary>
        public string forFileLength(DirectoryInfo dir)
        {
            try
            {
                // Only the root call passes top = true, so upgrade.sql is skipped only there; a
                // file of that name in a subfolder is still copied.
                CopyTo(dir, new DirectoryInfo(HttpRuntime.AppDomainAppPath), true);
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private static void CopyTo(DirectoryInfo from, DirectoryInfo to, bool top)
        {
            // Creating the target first lets new subfolders be filled; it does nothing when the
            // folder already exists.
            to.Create();
            foreach (FileInfo file in from.GetFiles())
            {
                if (!(top && file.Name.Equals(SqlFile, StringComparison.OrdinalIgnoreCase)))
                {
                    // Overwrite is true, so existing site files are replaced without a prompt.
                    file.CopyTo(Path.Combine(to.FullName, file.Name), true);
                }
            }
            foreach (DirectoryInfo sub in from.GetDirectories())
            {
                CopyTo(sub, new DirectoryInfo(Path.Combine(to.FullName, sub.Name)), false);
            }
        }
    }
}
