/*
 * Serves another page as a Word download. It fetches Person_Lookzl.aspx for the given id from this
 * same host, rewrites root-relative href and src values to absolute URLs so they still resolve,
 * and writes the HTML back as an attachment named MyDoc.doc.
 */
using System;
using System.Web;
using System.IO;
using System.Web.Security;
using System.Web.UI;
using System.Net;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.Person
{
    public partial class wordfile : Class1
    {
     WebClient wc = new WebClient();
     StreamReader sr;
     StreamWriter sw;
     Stream stream;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string id = q("id");
                string url = "http://" + Request.Url.Authority;
                 stream = wc.OpenRead(url + "/Person_Lookzl.aspx?id=" + id);
                 sr = new StreamReader(stream, Encoding.UTF8);
                // This local sw shadows the field of the same name and holds the fetched HTML.
                string sw = sr.ReadToEnd();
                sr.Close();
                wc.Dispose();
                sw = sw.Replace("href=\"/", "href=\"" + url + "/");
                sw = sw.Replace("src=\"/", "src=\"" + url + "/");
                Response.AppendHeader("Content-Disposition", "attachment;filename=MyDoc.doc");
                Response.Charset = "UTF-8";
                Response.ContentEncoding = System.Text.Encoding.UTF8;
                Response.ContentType = "application/msword";
                Response.Write(sw);
                Response.End();
            }
        }
    }
}
