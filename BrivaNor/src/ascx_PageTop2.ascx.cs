/*
 * A reduced header control. On the first request it works out the parent domain, loads the logo
 * for the current directory's host record, and binds the host list and one live banner ad. It has
 * no login handling, notice text or hot-search list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Data.SqlClient;

namespace BrivaNor
{
    public class ascx_PageTop2 : System.Web.UI.MobileControls.MobileUserControl
    {
        public string _host;
        public string top_img;
        protected Repeater banner_ad;
        protected Repeater From_RP;
        protected void Page_Load(object sender, EventArgs e)
        {
            Class1 C1 = new Class1();
            // On postback nothing here runs, so _host and top_img stay null for that request.
            if (!IsPostBack)
            {

                string str = ClassLibrary1.strClass.HostString();//调用类库里的方法取得当前目录名
                //顶部域名二级域名
                try
                {
                    // Same domain rule as the full header: the text after the first dot, or the
                    // whole host when there is no dot, with "localhost" on any exception.
                    _host = Request.Url.Host.Substring(Request.Url.Host.IndexOf('.') + 1);
                }
                catch
                {
                    _host = "localhost";
                }
                SqlDataReader dr1;
                dr1 = C1.MyDataReader("select * from [Host] where Host_EnName='" + (str ?? string.Empty).Replace("'", "''") + "'");
                if (dr1.Read())
                {
                    top_img = dr1["Host_Img"].ToString();
                }
                dr1.Close();
                dr1.Dispose();

                From_RP.DataSource = C1.MyDataSet(
                    "select * from Host where Host_IsPast=1 order by Host_Order desc, id desc",
                    "fromtb").Tables[0].DefaultView;
                From_RP.DataBind();

                banner_ad.DataSource = C1.MyDataSet(
                    "select top 1 * from fast_ad where type='1' and end_time>getdate() order by OrderID desc, id desc",
                    "banner").Tables[0].DefaultView;
                banner_ad.DataBind();

            }
        }
    }

    

}
