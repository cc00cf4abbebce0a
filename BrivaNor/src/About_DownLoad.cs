/*
 * Counts visits to the download page in a text file, then replies with a script message that
 * redirects the visitor. The count is read, incremented and rewritten inside one static lock, so
 * two requests in this process cannot both read the same old value. The version query value then
 * picks the message and the target page.
 */
using System;
using System.Text;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassLibrary1;


namespace BrivaNor
{
    public class About_DownLoad : Class1
    {
        protected HtmlForm form1;

        private StreamReader sr;
        private string txtFile = "DownCount.htm";
        private StreamWriter sw;
        public long DownNum;
        private static readonly object countLock = new object();
        protected void Page_Load(object sender, EventArgs e)
        {
            lock (countLock)
            {
            sr = new StreamReader(Server.MapPath(txtFile));
            string tmp = sr.ReadToEnd();
            sr.Close();
            long tmpNum = System.Convert.ToInt64(tmp) + 1;
            sw = new StreamWriter(Server.MapPath(txtFile), false, Encoding.GetEncoding("UTF-8"));
            sw.Write(tmpNum);
            sw.Dispose();
            sw.Close();
            }
            // A missing version parameter converts to 0 and, like every value other than 2, takes
            // the default branch.
            int version_num = Convert.ToInt32(Request.QueryString["version"]);
            switch (version_num)
            {
                case 2: JsWindows("欢迎进入《工作易人才招聘系统》下载区。", "down/down.htm"); break;
                default: JsWindows("参数错误，请加QQ 10001000或直接论坛留言。", "default.aspx"); break;
            }
        }
    }
}
