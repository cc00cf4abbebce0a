/*
 * When CA.q("action") is "changeTmp", overwrites tmpCssPath.txt under ../html/indexTemplate with
 * "/html/indexTemplate/" plus the id value, then writes "0" and ends the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor
{
    /// <summary>
    /// 前台模板修改
    /// </summary>
    public partial class index_template : BasePage
	{
        Code.Admin CA = new Code.Admin();
		protected void Page_Load(object sender, EventArgs e)
		{
            AdminLogin();
			if (CA.q("action") == "changeTmp")
			{
                //访问物理地址
				string id = CA.q("id");
				string tmpCssPath = Server.MapPath("../html/indexTemplate/tmpCssPath.txt");
				// The false argument overwrites the file, so it holds only the latest path.
				System.IO.StreamWriter sr = new System.IO.StreamWriter(tmpCssPath, false);
                sr.Write("/html/indexTemplate/" + id);
                sr.Flush();
                sr.Close();
				Response.Write("0");
				Response.End();
			}
		}
	}
}
