/*
 * Fills the start page with the request's host name, an authorization notice and a version string,
 * and sends the button to PersonReg.aspx. This work runs only on the first load, not on postbacks.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace ralraTia
{
    public class Default : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm login_box;
        protected System.Web.UI.HtmlControls.HtmlInputText host_name;
        protected System.Web.UI.WebControls.Button Button1;
        public string shouquan;
        public string _Version;
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a postback, host_name keeps its posted value and shouquan and _Version stay null.
            if (!IsPostBack)
            {
                host_name.Value = Request.Url.Host;

                if (CsbFusion.Class1.Warrant() == false)
                {
                    // The notice depends only on Warrant(), so it matches the check the restricted
                    // pages make.
                    shouquan = "<span style='color:red'>未授权版本，部分功能暂不能使用</span>";
                }
                else
                {
                    shouquan = "<span style='color:blue'>授权版本，所有功能均可使用</span>";
                }
                //取得版本号
                string strTargetPath = Server.MapPath("~/Config/version.xml");
                XmlDocument xmlDoc = new System.Xml.XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // refers to.
                xmlDoc.XmlResolver = null;

                try
                {
                    xmlDoc.Load(strTargetPath);
                    // Expects an appSettings root with an add element whose key is Version; a
                    // missing node or attribute throws NullReferenceException.
                    _Version = xmlDoc.SelectSingleNode("appSettings/add[@key='Version']").Attributes["value"].Value;
                }
                catch (Exception en)
                {
                    // Any failure, such as a missing file, a parse error or a missing node, shows
                    // the exception message in place of the version.
                    _Version = en.Message;
                }

            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Redirect("PersonReg.aspx");
        }
    }
}
