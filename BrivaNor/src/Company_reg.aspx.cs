/*
 * Shows the company registration notice. Page_Load records the start time and copies regreadme
 * from the Page_Basemeans row whose readobject is 'Company' into TextBox1.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace BrivaNor
{
    public class Company_reg : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected TextBox TextBox1;
        protected ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = System.DateTime.Now;


            System.Data.DataRow dr;
            // Only Rows[0] is used, so if several rows match, the first one returned wins.
            dr = MyDataSet("select regreadme from [Page_Basemeans] where readobject='Company'", "tb1").Tables[0].Rows[0];
            TextBox1.Text = dr[0].ToString();
        }
    }

}
