/*
 * Smaller site header that only loads the host image and host string, the site list and one
 * current banner ad. All of it happens on the first load only. On a postback none of this runs, so
 * _host and top_img stay null for that request.
 */
using System;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor
{
    public partial class ascx_PageTop2 : System.Web.UI.MobileControls.MobileUserControl
    {
        public string top_img;

        public string _host;
        protected void Page_Load(object sender, EventArgs e)
        {
            Class1 C1 = new Class1();

            if (!IsPostBack)
            {
                try
                {
                    // Keeps the host after its first dot. Example: "a.b.c" gives "b.c".
                    _host = Request.Url.Host.Substring(Request.Url.Host.IndexOf('.') + 1);
                }
                catch
                {
                    _host = "localhost";
                }


                string SiteName = ClassLibrary1.strClass.HostString();

                // Looks up this site's Host row by its name, with quotes doubled, and takes its
                // image when one is found.
                System.Data.SqlClient.SqlDataReader objRd = C1.MyDataReader("select * from [Host] where Host_EnName='" + (SiteName ?? "").Replace("'", "''") + "'");
                if (objRd.Read())
                {
                    top_img = objRd["Host_Img"].ToString();
                }
                objRd.Close();
                objRd.Dispose();


                // Lists every Host row with Host_IsPast = 1, highest Host_Order first and then
                // highest id.
                From_RP.DataSource = C1.MyDataSet("select * from Host where Host_IsPast=1 order by Host_Order desc, id desc", "fromtb").Tables[0].DefaultView;
                From_RP.DataBind();


                // Binds at most one unexpired ad of type '1', the one with the highest OrderID.
                banner_ad.DataSource = C1.MyDataSet("select top 1 * from fast_ad where type='1' and end_time>getdate() order by OrderID desc, id desc", "banner").Tables[0].DefaultView;
                banner_ad.DataBind();

            }
        }
    }
}
