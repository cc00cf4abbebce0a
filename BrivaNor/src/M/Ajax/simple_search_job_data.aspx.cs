/*
 * Handles AJAX requests chosen by the op parameter: "gethistory" URL-decodes each entry from
 * SearchLogs.GetHistory and binds them to the rp_history repeater, "clearhistory" calls
 * SearchLogs.ClearCookie, and any other value does nothing.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;

namespace BrivaNor.M.Ajax
{
    public partial class simple_search_job_data : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["op"] == "gethistory")
            {
                var his = SearchLogs.GetHistory();
                var model = his.Select(x => new a<string>(Server.UrlDecode(x)));


                rp_history.DataSource = model;
                rp_history.DataBind();
            }
            else if (Request["op"] == "clearhistory")
            {
                SearchLogs.ClearCookie();
            }
        }
    }
}
