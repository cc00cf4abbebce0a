/*
 * Navigation user control that sets, on each load, a fixed version label and a base URL made from
 * the request host. It also sets _OnUrl, which stays true unless Warrant() fails.
 */
using System;
using System.Data.SqlClient;
using CsbFusion;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralraTia
{
    public class daohang : System.Web.UI.UserControl
    {
        public string _url;
        public string _Version;


        public bool _OnUrl = true;

        protected void Page_Load(object sender, EventArgs e)
        {
            _Version = "数据中心版本： V2.5.111024";
            // The scheme is always http, whatever the request used.
            _url = "http://" + Request.Url.Host;
            if (CsbFusion.Class1.Warrant() == false)
            {
                CsbFusion.Class1 cs = new CsbFusion.Class1();
                // The markup can use this flag to tell whether the site is authorized.
                _OnUrl = false;
            }
        }
    }
}
