/*
 * Admin page for the agent table. Every request first passes through AdminLogin. An action=edit
 * request turns the posted parallel arrays into one batch of UPDATE statements, writes 1 and ends.
 * Otherwise the first load binds every agent row to the eduRP repeater.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace BrivaNor.Company
{
    public partial class agent : Class1
    {
        private string session;
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            if (q("action") == "edit")
            {
                 string[] eduname = Request.Params.GetValues("eduname[]");
                 string[] buy = Request["buy[]"].Split(new string[] { "," }, StringSplitOptions.None);
                 string[] getPOINT = Request["get_fj[]"].Split(new string[] { "," }, StringSplitOptions.None);
                 string[] getPOINT2 = Request["get_fjover[]"].Split(new string[] { "," }, StringSplitOptions.None);
                 // Only ids drops empty entries, and its length drives the loop. The i-th id pairs
                 // with the i-th eduname, buy, get_fj and get_fjover values, so those arrays must
                 // be at least as long as ids.
                 string[] ids = Request["id[]"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                 string  str = null;
                    for (int i = 0; i < ids.Length; i++)
                    {
                        // Each row adds one statement ending in a semicolon, so the whole batch
                        // goes through a single ExecuteNonQuery call. int.Parse throws on a
                        // non-numeric id.
                        str += "update agent set name='" + MyFormatstr(eduname[i]) + "', buy='" + MyFormatstr(buy[i]) + "', get_fj='" + MyFormatstr(getPOINT[i]) + "', get_fjover='" + MyFormatstr(getPOINT2[i]) + "' where id=" + int.Parse(ids[i].Trim()) + ";";
                    }
                
                  
                 BrivaNor.Code.DbHelper.ExecuteNonQuery(CommandType.Text, str, null);
                Response.Write(1);
                Response.End();
            }

            // The repeater is bound only on the first load, not on postbacks.
            if (!IsPostBack)
            {

               
               DataTable  dt = MyDataSet("select * from agent", "tb").Tables[0];
                this.eduRP.DataSource = dt;
                this.eduRP.DataBind();
            }
        }
    }
}
