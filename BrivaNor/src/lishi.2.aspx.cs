/*
 * When q("count") is non-empty, the page answers with only the stored download total and ends the
 * response. It reads the total from DownCount.htm beside the page, or creates that file holding 1
 * when it is absent. Without that parameter, the page renders normally.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.IO;

namespace BrivaNor
{
    public class lishi : Class1
    {
        public long DownNum = 0;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageFooter PageFooter;
        private StreamReader sr = null;
        private StreamWriter sw = null;
        private string txtFile = "DownCount.htm";
        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = System.DateTime.Now;
            if (!string.IsNullOrEmpty(q("count")))
            {

                //修改总下载数量开始
                if (System.IO.File.Exists(Server.MapPath(txtFile)))
                {
                    // Convert.ToInt64 throws FormatException if the file holds anything but a
                    // plain integer, including an empty file.
                    sr = new StreamReader(Server.MapPath(txtFile));
                    DownNum = Convert.ToInt64(sr.ReadToEnd());
                    sr.Close();
                }
                else
                {
                    sw = new StreamWriter(Server.MapPath(txtFile), false, System.Text.Encoding.GetEncoding("UTF-8"));
                    sw.Write("1");
                    sw.Dispose();
                    sw.Close();
                    DownNum = 1;
                }
                if (DownNum > 0)
                {
                    // The "#,#" format groups digits, for example 1234567 becomes "1,234,567" with
                    // a comma separator; it gives an empty string for 0, which is why the other
                    // branch writes "0".
                    Response.Write(DownNum.ToString("#,#"));
                }
                else
                {
                    Response.Write("0");
                }
                // Ending here keeps the page markup out of the reply, so the client gets only the
                // number.
                Response.End();
            }
        }
    }
}
