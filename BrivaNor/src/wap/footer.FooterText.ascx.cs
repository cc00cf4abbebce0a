/*
 * A user control exposing a public footerT string; nothing in this class assigns it.
 */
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
    }
}
