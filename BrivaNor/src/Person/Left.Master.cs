/*
 * Runs on every page that uses this master: it marks the find-job item as current in the
 * navigation bar and counts the current user's Person_YPmanage rows that were sent by 'Company'
 * with isPast equal to 30. A nonzero count becomes badge markup held in msyq for the page markup
 * to render.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor.Model.Person.Resume.Model;
using System.Data.Common;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Person
{
    public partial class Master : System.Web.UI.MasterPage
    {
       
        /// <summary>
        /// Stays empty when no row matches, so no badge appears.
        /// </summary>
        public string msyq = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.FindJob;
            string username = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select * from Person_YPmanage where PersonSessName=@PersonSessName and whosend='Company' and isPast=30", new DbParameter[] { new SqlParameter("@PersonSessName", (object)username ?? string.Empty) });
            if (dt.Rows.Count > 0)
            {
                msyq = "<span class='layui-badge'>" + dt.Rows.Count.ToString() + "</span>";
            }
        }

      
    }
}
