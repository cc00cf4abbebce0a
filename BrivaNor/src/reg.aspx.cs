/*
 * On every load, postbacks included, reads the regreadme column of the first Page_Basemeans row
 * whose readobject is 'Person' and shows it in TextBox1, replacing any text posted back.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor
{
    public class Person_reg : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
            DataRow mydr = MyDataSet("select regreadme from [Page_Basemeans] where readobject='Person'", "tb1").Tables[0].Rows[0];
            TextBox1.Text = mydr[0].ToString();
        }
    }
}
