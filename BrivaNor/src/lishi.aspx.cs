/*
 * When the count query value is non-empty, writes a download count as plain text and ends the
 * response. The number is read from DownCount.htm beside the page, or that file is created holding
 * 1 when absent.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using HHLimit;
using ClassLibrary1;

using BrivaNor.BLL.Person;

using BrivaNor.Model.Person.Resume;
using BrivaNor.BLL.Person;

using BrivaNor.Model.SubSite;
using BrivaNor.BLL.SubSites;
using Model = BrivaNor.Model.Company.Company.Model;


namespace BrivaNor
{
    public class lishi : Class1
    {
        private string txtFile = "DownCount.htm";
        public long DownNum;
        private StreamReader sr;
        private StreamWriter sw;
        protected HtmlForm form1;
        protected ascx_PageFooter PageFooter;
        protected void Page_Load(object sender, EventArgs e)
        {
            Model_Time.StartTime = DateTime.Now;//计算执行时间

            if (!string.IsNullOrEmpty(q("count")))
            {
                if (File.Exists(Server.MapPath(txtFile)))
                {
                    sr = new StreamReader(Server.MapPath(txtFile));
                    // The file must hold an integer; Convert.ToInt64 throws on other text.
                    DownNum = Convert.ToInt64(sr.ReadToEnd());
                    sr.Close();
                }
                else
                {
                    sw = new StreamWriter(Server.MapPath(txtFile), false, Encoding.GetEncoding("UTF-8"));
                    sw.Write("1");
                    sw.Dispose();
                    sw.Close();
                    DownNum = 1;
                }
                // The "#,#" format prints 1234 as 1,234 with the current culture's group separator
                // but prints 0 as an empty string, hence the explicit "0" branch, which also
                // catches negative values.
                if (DownNum > 0)
                {
                    Response.Write(DownNum.ToString("#,#"));
                }
                else
                {
                    Response.Write("0");
                }
                Response.End();
            }
        }

    }
}
