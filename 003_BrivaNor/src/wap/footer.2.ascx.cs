using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace BrivaNor.wap
{
    public partial class footer : System.Web.UI.UserControl
    {
        public string footerT;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (HHLimit.Command.s_copyright().Contains("未"))
            {
                footerT = "人才招聘";
            }
            else
            {
                footerT = Application["PageTitle"].ToString();
            }
        }
    }
}
