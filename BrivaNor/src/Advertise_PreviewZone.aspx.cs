/*
 * Looks up one AdZone row by integer ZoneID, with non-numbers becoming 0, and exposes two of its
 * columns through public fields.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor
{
    public partial class Admin_Advertise_PreviewZone : Class1
    {
        public string ZoneJsName;
        public string ZoneJsUrl;
        protected void Page_Load(object sender, EventArgs e)
        {
            string PreviewZone = q("PreviewZone");
            int zoneidnum;
            string ZoneID = int.TryParse(q("ZoneID"), out zoneidnum) ? zoneidnum.ToString() : "0";
            DataTable AdTable = MyDataSet("select ZoneJsName,ZoneTypeText from [AdZone] where id=" + ZoneID, "tb1").Tables[0];
            if (AdTable.Rows.Count == 0)
            {
                return;
            }
            DataRow AdRow = AdTable.Rows[0];
            // ZoneJsUrl takes the ZoneJsName column and ZoneJsName takes ZoneTypeText; with no row
            // both stay null.
            ZoneJsUrl = AdRow[0].ToString();
            ZoneJsName = AdRow[1].ToString();
        }
    }
}
