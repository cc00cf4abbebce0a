/*
 * Answers every request with a fixed JSON-like text naming an app, its package file, a version
 * name and a version code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace BrivaNor.wap
{
    public class version : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string json = "";
            json = "{\"appname\":\"jtapp12\",\"apkname\":\"jtapp-12-updateapk你们ples.apk\",\"verName\":1.0.1,\"verCode\":2}";
            Response.Write(json);
        }
    }
}
