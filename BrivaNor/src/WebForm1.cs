/*
 * On the first request to this page in the app domain, starts a timer that fires every 20 minutes
 * (1200 × 1000 ms). Its handler truncates the SQL Server transaction log, skipping the dump once
 * the log file already holds today's success line. DUMPsjk takes the database name from the
 * connection string and checks that text file. If the line is absent, it runs DUMP TRANSACTION
 * WITH NO_LOG; either way it appends a result or waiting line to the same file.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using BrivaNor.Code;

namespace BrivaNor
{
    public class WebForm1 : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HtmlGenericControl divserver;

        /// <summary>
        /// Static, so one timer lives for the app domain and later page loads find it already set.
        /// </summary>
        private static System.Timers.Timer myTime;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (myTime == null)
            {
                myTime = new System.Timers.Timer(1200 * 1000);
                myTime.AutoReset = true;
                myTime.Enabled = true;
                myTime.Elapsed += new System.Timers.ElapsedEventHandler(DUMPsjk);
            }
        }
        private static StreamWriter sw;

        public static void DUMPsjk(object source, System.Timers.ElapsedEventArgs e)
        {
            string time_hour = e.SignalTime.Hour.ToString();
            string time_minute = e.SignalTime.Minute.ToString(); ;
            string time_second = e.SignalTime.Second.ToString(); ;
            string time_hour_run = "15"; ;
            string time_minute_run = "00"; ;
            string time_second_run = "00"; ;
            string conn = System.Configuration.ConfigurationManager.ConnectionStrings["0745job"].ConnectionString;
            string path = AppDomain.CurrentDomain.BaseDirectory + @"\DUMP TRANSACTION.txt";
            try
            {

                // Takes the text between database= and ;uid. For example,
                // server=x;database=JobDb;uid=sa gives JobDb. If either marker is missing or they
                // are out of order, Substring throws and the catch logs the message.
                int n1 = conn.IndexOf("database=", StringComparison.OrdinalIgnoreCase);
                int n2 = conn.IndexOf(";uid", StringComparison.OrdinalIgnoreCase);
                conn = conn.Substring(n1 + 9, n2 - n1 - 9);
                StreamReader streamRead = new StreamReader(path);
                string txt = streamRead.ReadToEnd();
                streamRead.Close();
                if (!txt.Contains(DateTime.Now.ToShortDateString() + " : 成功清空数据库日志文件"))
                {
                    DbHelper.ExecuteNonQuery(CommandType.Text, "DUMP TRANSACTION [" + conn + "] WITH NO_LOG ", null);
                    sw = new StreamWriter(path, true);
                    sw.WriteLine(DateTime.Now.ToShortDateString() + " : 成功清空数据库日志文件");
                }
                else
                {
                    // After Close, BaseStream is null; this is how a writer closed by an earlier
                    // run is detected and reopened in append mode.
                    if (sw == null || sw.BaseStream == null)
                    {
                        sw = new StreamWriter(path, true);
                    }
                    // The 15:00:00 shown as the next run is only text; the timer keeps firing
                    // every 20 minutes.
                    sw.WriteLine(DateTime.Now.ToShortDateString() + " " + time_hour + ":" + time_minute + ":" + time_second + " : 等待" + DateTime.Now.AddDays(1).ToShortDateString() + " " + time_hour_run + ":" + time_minute_run + ":" + time_second_run + "执行");
                }
            }
            catch (System.Exception error)
            {
                if (sw == null || sw.BaseStream == null)
                {
                    sw = new StreamWriter(path, true);
                }
                sw.WriteLine(System.DateTime.Now.ToString() + " : " + error.Message);
            }
            sw.Flush();
            sw.Close();
        }

    }
}
