/*
 * Helpers that read or overwrite a whole text file and append timestamped lines to log files under
 * the web application root. Reading and writing open and close their own streams on each call.
 * Both log overloads need a live HttpContext to map the virtual path, and they share one lock, so
 * appends from either overload are serialized within the process.
 */
using System;
using System.Web;
using System.IO;
using System.Web.Security;
using System.Text;

/// <summary>
///写入文件 自定义文件路径
/// </summary>
namespace Maticsoft.Common
{
    public class TextFile{
        private static readonly object logLock = new object();

        /// <summary>
        /// 读取文件的全部内容
        /// </summary>
        public static string ReadAll(string file_path)
        {
            string result = "";
            FileStream aFile = new FileStream(file_path, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(aFile);
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            result = sr.ReadToEnd();
            sr.Close();
            aFile.Close();
            return result;
        }

        public static void WriteAll(string file_path, string text)
        {
            // FileMode.Create truncates an existing file or creates a new one, so the file
            // afterwards holds exactly the given text.
            FileStream aFile = new FileStream(file_path, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(aFile);
            sw.Flush();
            sw.BaseStream.Seek(0, SeekOrigin.Begin);
            sw.Write(text);
            sw.Flush();
            sw.Close();
            aFile.Close();
        }

        /// <summary>
        /// Appends one line, the current time then the content, to log.txt at the application root,
        /// creating the file if needed.
        /// </summary>
        public static void writeLog(string content)
        {
            string path = HttpContext.Current.Server.MapPath("~/log.txt");
            lock (logLock)
            {
                StreamWriter sw = new StreamWriter(path, true, System.Text.Encoding.UTF8);
                sw.WriteLine(DateTime.Now.ToString() + " | CsbLog Content is ：" + content);
                sw.Flush();
                sw.Close();
            }
        }

        /// <summary>
        /// Does the same as the overload above, but the target is a caller-supplied virtual path
        /// such as "~/x.txt", which is resolved against the site.
        /// </summary>
        public static void writeLog(string path,string content)
        {
            string patch22 = HttpContext.Current.Server.MapPath(path);
            lock (logLock)
            {
                StreamWriter sw = new StreamWriter(patch22, true, System.Text.Encoding.UTF8);
                sw.WriteLine(DateTime.Now.ToString() + " | CsbLog Content is ：" + content);
                sw.Flush();
                sw.Close();
            }
        }
    }
}
