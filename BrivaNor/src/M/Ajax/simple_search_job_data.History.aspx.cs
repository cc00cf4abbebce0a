/*
 * Serves the mobile search-history AJAX request. The op query value selects one of two actions:
 * bind the stored search history into rp_history, or clear it.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;

namespace BrivaNor.M.Ajax
{
    /// <summary>
    /// simple_search_job_data继承Page基类
    /// </summary>
    [Serializable]
    public partial class simple_search_job_data : System.Web.UI.Page
    {
        #region 事件

        protected void Page_Load(object sender, EventArgs e)
        { 
            if (Request["op"] == "gethistory")
            {
                // Each history entry is URL-decoded and wrapped in an anonymous object, so the
                // repeater template can bind a Key field.
                var cookies = from x in SearchLogs.GetHistory()
                              select new { Key = Server.UrlDecode(x) };
                rp_history.DataSource = cookies;
                rp_history.DataBind();
            }
            else if (Request["op"] == "clearhistory")
            {
                SearchLogs.ClearCookie();
            }
        }
        #endregion
    }
}
