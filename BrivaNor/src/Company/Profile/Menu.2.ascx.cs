/*
 * Code-behind for the profile section's menu user control; Page_Load does nothing, so all of its
 * output comes from its markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.Company.Profile
{
    /// <summary>
    /// 菜单
    /// </summary>
    public class Menu : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
