/*
 * A repeater wrapper that fetches nothing itself. The host passes ready rows to BindByDataTable,
 * which picks the panel to show.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace BrivaNor.M.PersonDH.UC
{

    public partial class Job_List_Template2 : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        public void BindByDataTable(DataTable dt)
        {
            // A table with no rows shows the no-data panel, and a null table throws.
            if (dt.Rows.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                rp_jobs.DataSource = dt;
                rp_jobs.DataBind();
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }

        }
    }


}
