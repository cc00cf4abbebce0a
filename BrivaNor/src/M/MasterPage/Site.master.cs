/*
 * Code-behind of a nested master page. It runs no logic of its own, and its content placeholders
 * are declared in the designer part.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.DAL.Basic;

namespace BrivaNor.M.MasterPage
{
    /// <summary>
    /// 二级母版页
    /// </summary>
    public partial class Site : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
