/*
 * Renders a caller-supplied DataTable of job rows in rp_jobs. Page_Load does nothing, so the
 * control stays unbound until a caller invokes BindByDataTable.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.Model.Company.Post.Model;

namespace BrivaNor.M.PersonDH.UC
{
    public partial class Job_List_Template : System.Web.UI.UserControl
    {
        protected void Page_Load( object sender, EventArgs e )
        {
            
        }

        /// <summary>
        /// Dt必须包含字段：PostName、RelationName、CompanyId、AddUserName、Salary、PostId
        /// </summary>
        public void BindByDataTable( DataTable dt )
        {
            // dt must not be null, since Rows is read first. An empty table shows the no-data
            // panel instead of the repeater.
            if( dt.Rows.Count == 0 )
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
