using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.wap
{
    public partial class footer : System.Web.UI.UserControl
    {
        public string bq;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (HHLimit.Command.s_copyright().Contains("未"))
            {
                this.bq = "人才招聘";
            }
            else
            {
                // Application["PageTitle"] must already be set, or ToString throws on null.
                this.bq = Application["PageTitle"].ToString();
            }
        }
    }
}
