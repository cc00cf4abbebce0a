/*
 * Leveled daily file logging for the payment code. Debug, Info and Error each compare
 * WxPayConfig.LOG_LEVENL with their own threshold before passing to WriteLog. The log folder is
 * fixed once, from the request context that is current on first use.
 */
using System;
using System.Web;

namespace WxPayAPI
{
    public class Log
    {
        /// <summary>
        /// Computed on the first access to Log, so that access must happen inside an HTTP request
        /// or HttpContext.Current is null.
        /// </summary>
        public static string path = HttpContext.Current.Request.PhysicalApplicationPath+"logs";

        private static readonly object writeLock = new object();

        public static void Debug(string className, string content)
        {
            // Thresholds: level 3 logs all three kinds, 2 drops Debug, 1 keeps only Error, and 0
            // logs nothing.
            if (WxPayConfig.LOG_LEVENL < 3)
            {
                return;
            }
            WriteLog("DEBUG", className, content);
        }

        public static void Info(string className, string content)
        {
            if (WxPayConfig.LOG_LEVENL < 2)
            {
                return;
            }
            WriteLog("INFO", className, content);
        }

        public static void Error(string className, string content)
        {
            if (WxPayConfig.LOG_LEVENL < 1)
            {
                return;
            }
            WriteLog("ERROR", className, content);
        }

        protected static void WriteLog(string type, string className, string content)
        {
            //如果  文件夹不存在 就创建一个logs文件夹
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // Each call picks the file named for today's date, so entries roll over to a new file
            // at midnight.
            string file = path + @"/" + DateTime.Now.ToString("yyyy-MM-dd") + ".log";

            // The lock serializes appends from concurrent requests so that lines do not interleave
            // in the shared daily file.
            lock (writeLock)
            {
                System.IO.StreamWriter sw = System.IO.File.AppendText(file);
                string logContent = time + " " + type + " " + className + ": " + content;
                sw.WriteLine(logContent);
           
                sw.Close();
            }
        }
    }
}
