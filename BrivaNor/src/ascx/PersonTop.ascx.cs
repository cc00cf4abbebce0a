/*
 * A user control for the page top that works the same way. On load, _host becomes the request host
 * without its first label, and _cookies is "1" when a qyUser or User cookie exists. top_img is
 * read from the Host row matching strClass.HostString(), and Top_GG from a top-type Fast_AD title
 * or a fixed welcome string. The control then binds the host list and one current banner. The two
 * click handlers sign in person and company accounts.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ClassLibrary1;
namespace BrivaNor.ascx
{
    public partial class PersonTop : System.Web.UI.UserControl 
    {
        protected Repeater From_RP, banner_ad;
        public string Top_GG;
        public string top_img;
        public string _cookies, _host;
        Class1 C1 = new Class1();
        protected void Page_Load(object sender, EventArgs e)
        {
            //获取当前url
            string host1 = strClass.HostString();
            //抓取当前二级域名
            try
            {
                _host = Request.Url.Host.Substring(Request.Url.Host.IndexOf('.') + 1);
            }
            catch
            {
                _host = "localhost";
            }
            // Either cookie is enough to set the flag; when both are absent, _cookies is null.
            if (Request.Cookies["qyUser"] != null || Request.Cookies["User"] != null)
            {
                _cookies = "1";
            }
            else
            {
                _cookies = null;
            }
            //抓取当前二级域名的LOGO
            SqlDataReader read = C1.MyDataReader("select * from [Host] where Host_EnName='" + (host1 ?? "").Replace("'", "''") + "'");
            // The name is embedded as a quoted SQL literal with its single quotes doubled. Only
            // the first row is read, and with no match top_img keeps its prior value.
            if (read.Read())
            {
                top_img = read["Host_Img"].ToString();
            }
            read.Close();
            read.Dispose();
            SqlDataReader Topgg = C1.MyDataReader("select top 1 [title] from [Fast_AD] where type='top'");
            // Without any top-type row, a fixed welcome HTML text is used instead.
            if (Topgg.Read())
            {
                Top_GG = Topgg["title"].ToString();

            }
            else
            {
                Top_GG = "欢迎使用 <font color='#FFCC00'>www.jobsite.example （人才招聘系统）</font> 有问题请 参与讨论。<a href='#'>【系统页面】</a>";
            }
            Topgg.Close();
            Topgg.Dispose();
            //读取下面标签数据
            this.From_RP.DataSource = C1.MyDataSet("select * from Host where Host_IsPast=1 order by Host_Order desc, id desc", "fromtb").Tables[0].DefaultView;
            // This binds Host rows with Host_IsPast=1, ordered by Host_Order and then id, largest
            // first.
            this.From_RP.DataBind();
            //banner广告
            this.banner_ad.DataSource = C1.MyDataSet("select top 1 * from fast_ad where type='1' and end_time>getdate() order by OrderID desc", "banner").Tables[0].DefaultView;
            // The banner query returns zero or one row: the unexpired type '1' ad with the highest
            // OrderID.
            this.banner_ad.DataBind();
        }
        /// <summary>
        /// For a person sign-in, the posted fields are trimmed and the password goes through C1.md5
        /// before Person_Class.login. On failure, C1.JsWindows gets the message and the current
        /// URL.
        /// </summary>
        protected void P_Button_Click(object sender, EventArgs e)
        {
            string P_Name = Request.Form["P_Name"].Trim();
            string P_Pwd = Request.Form["P_Pwd"].Trim();
            if (BrivaNor.Code.Person_Class.login(P_Name, C1.md5(P_Pwd)))
            {

                C1.UserCookie(P_Name.Trim());
                string PerLogin = "http://" + Request.Url.Host + "/Person/Default.aspx";
                // With false as the second argument the response is not ended, so the page
                // lifecycle continues past this redirect.
                Response.Redirect(PerLogin, false);
            }
            else
            {
                C1.JsWindows("用户名或密码错误！", Request.Url.AbsoluteUri);
            }
        }
        /// <summary>
        /// The company path is identical apart from Company_Class.login, C1.qyCookie and the
        /// /Company/Default.aspx target.
        /// </summary>
        protected void C_Button_Click(object sender, EventArgs e)
        {
            string C_Name = Request.Form["C_Name"].Trim();
            string C_Pwd = Request.Form["C_Pwd"].Trim();
            if (BrivaNor.Code.Company_Class.login(C_Name, C1.md5(C_Pwd)))
            {
                C1.qyCookie(C_Name);
                string CompLogin = "http://" + Request.Url.Host + "/Company/Default.aspx";
                Response.Redirect(CompLogin, false);
            }
            else
            {
                C1.JsWindows("用户名或密码错误！", Request.Url.AbsoluteUri);
            }
        }
    }
}
