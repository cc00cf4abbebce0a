/*
 * Site header control that gathers the data its markup shows, and handles the header's person and
 * company login buttons. Page_Load runs these queries on every request, postbacks included. It
 * finds the host image, a top notice, the site list, one banner ad, the hot search terms and a
 * phone number. Each login button hashes the trimmed password with md5 and checks it with the
 * matching login class. On success it sets the matching cookie and redirects to that user type's
 * home page; on failure it shows a popup.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Code;
using ClassLibrary1;
namespace BrivaNor
{
    public partial class ascx_PageTop : System.Web.UI.MobileControls.MobileUserControl
    {
        public string Top_GG;
        public string top_img;

        public string _cookies;
        public string _host;

        public string _phone;
        protected void Page_Load(object sender, EventArgs e)
        {
            string SiteName = ClassLibrary1.strClass.HostString();


            try
            {
                // Drops everything up to the first dot. Example: "a.b.c" gives "b.c". A host
                // without a dot has IndexOf -1, so the whole host is kept.
                _host = Request.Url.Host.Substring(Request.Url.Host.IndexOf('.') + 1);
            }
            catch
            {
                _host = "localhost";
            }

            // Set to "1" when either the company or the person cookie is present, and null
            // otherwise.
            if (Request.Cookies["qyUser"] != null || Request.Cookies["User"] != null)
            {
                _cookies = "1";
            }
            else
            {
                _cookies = null;
            }
            // Quotes in the site name are doubled before it goes into the SQL literal. A null name
            // is treated as empty.
            SqlDataReader objRd = C1.MyDataReader("select * from [Host] where Host_EnName='" + (SiteName ?? "").Replace("'", "''") + "'");
            if (objRd.Read())
            {
                top_img = objRd["Host_Img"].ToString();
            }
            objRd.Close();
            objRd.Dispose();

            SqlDataReader DR_Top_GG = C1.MyDataReader("select top 1 [title] from [Fast_AD] where type='top'");
            if (DR_Top_GG.Read())
            {
                Top_GG = DR_Top_GG["title"].ToString();
            }
            else
            {
                // Fallback notice used when Fast_AD has no row of type 'top'.
                Top_GG = "欢迎使用 <font color='#FFCC00'>www.jobsite.example （人才招聘系统）</font> 有问题请参与讨论。<a href='#'>【系统页面】</a>";
            }
            DR_Top_GG.Close();
            DR_Top_GG.Dispose();


            From_RP.DataSource = C1.MyDataSet("select * from Host where Host_IsPast=1 order by Host_Order desc, id desc", "fromtb").Tables[0].DefaultView;
            From_RP.DataBind();


            // At most one banner: type '1', not yet expired, highest OrderID and then highest id.
            banner_ad.DataSource = C1.MyDataSet("select top 1 * from fast_ad where type='1' and end_time>getdate() order by OrderID desc, id desc", "banner").Tables[0].DefaultView;
            banner_ad.DataBind();

            HotSearch.DataSource = DbHelper.ExecuteTable(CommandType.Text, "select id,name from JobTree where indexSearch=1").DefaultView;
            HotSearch.DataBind();



            BrivaNor.BLL.Config.UIConfig objNameConfig = new BrivaNor.BLL.Config.UIConfig();
            _phone = objNameConfig.Phone;
        }
        protected void P_Button_Click(object sender, EventArgs e)
        {
            string username = Request.Form["P_Name"].Trim();
            string userpwd = Request.Form["P_Pwd"].Trim();

            // Both name and password are trimmed, so spaces at either end are never part of the
            // stored hash.
            if (Person_Class.login(username, C1.md5(userpwd)))
            {

                C1.UserCookie(username.Trim());
                string Askjob_Url = "http://" + Request.Url.Host + "/Person/Default.aspx";
                // Passing false lets the request continue after the redirect instead of aborting
                // the thread.
                Response.Redirect(Askjob_Url,false);
            }
            else
            {
                // Shows the "wrong user name or password" popup and sends the browser back to the
                // current URL.
                C1.JsWindows("用户名或密码错误！", Request.Url.AbsoluteUri);
            }

        }
        protected void C_Button_Click(object sender, EventArgs e)
        {
            string c_name = Request.Form["C_Name"].Trim();
            string c_pwd = Request.Form["C_Pwd"].Trim();

            if (Company_Class.login(c_name, C1.md5(c_pwd)))
            {
                // Same flow as the person login, but it uses the company login check, sets the
                // company cookie and redirects to the company home page.
                C1.qyCookie(c_name);
                string Company_Url = "http://" + Request.Url.Host + "/Company/Default.aspx";
                Response.Redirect(Company_Url, false);
            }
            else
            {
                C1.JsWindows("用户名或密码错误！", Request.Url.AbsoluteUri);
            }
        }
        Class1 C1 = new Class1();
    }

}
