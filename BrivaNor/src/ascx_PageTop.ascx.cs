/*
 * Builds the site header. It works out the parent domain, flags whether either login cookie
 * exists, and loads the logo for the current directory's host record. It also loads the top
 * notice, the host list, one live banner ad, the hot-search job names and the contact phone. Two
 * button handlers log in a person or a company by md5-hashing the posted password, setting the
 * matching cookie and signing in, then redirecting to that user type's home page. All loading runs
 * on every request, postbacks included.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Data.SqlClient;

using BrivaNor.Code;
namespace BrivaNor
{
    public class ascx_PageTop : System.Web.UI.MobileControls.MobileUserControl
    {
        private Class1 C1 = new Class1();
        public string _cookies;
        public string _host;
        public string Top_GG;
        public string top_img;
        public string _phone;
        protected Repeater banner_ad;
        protected Repeater From_RP;
        protected Repeater HotSearch;
        protected Button P_Button;
        protected Button C_Button;
        protected void Page_Load(object sender, EventArgs e)
        {
            string str = ClassLibrary1.strClass.HostString();//调用类库里的方法取得当前目录名
            //顶部域名二级域名
            try
            {
                // Everything after the first dot is kept, so a host a.b.c yields b.c. With no dot,
                // IndexOf gives -1, the start becomes 0 and the whole host is kept. Any exception
                // falls back to "localhost".
                _host = Request.Url.Host.Substring(Request.Url.Host.IndexOf('.') + 1);
            }
            catch
            {
                _host = "localhost";
            }

            //用户已登录
            if ((Request.Cookies["qyUser"] != null) || (Request.Cookies["User"] != null))
            {
                _cookies = "1";
            }
            else
            {
                _cookies = null;
            }

            //logo
            SqlDataReader dr1;
            // Doubling each single quote keeps the directory name inside the SQL string literal,
            // and a null name becomes an empty string. top_img stays unset if no host row matches.
            dr1 = C1.MyDataReader("select * from [Host] where Host_EnName='" + (str ?? string.Empty).Replace("'", "''") + "'");
            if (dr1.Read())
            {
                top_img = dr1["Host_Img"].ToString();
            }
            dr1.Close();
            dr1.Dispose();

            SqlDataReader dr;
            dr = C1.MyDataReader("select top 1 [title] from [Fast_AD] where type='top'");
            if (dr.Read())
            {
                Top_GG = dr["title"].ToString();
            }
            else
            {
                Top_GG = "欢迎使用 <font color='#FFCC00'>www.jobsite.example （人才招聘系统）</font> 有问题请参与讨论。<a href='#'>【系统页面】</a>";
            }
            dr.Close();
            dr.Dispose();

            From_RP.DataSource = C1.MyDataSet("select * from Host where Host_IsPast=1 order by Host_Order desc, id desc", "fromtb").Tables[0].DefaultView;
            From_RP.DataBind();

            // Only ads whose end_time is still in the future qualify. The one with the highest
            // OrderID wins, then the highest id.
            banner_ad.DataSource = C1.MyDataSet("select top 1 * from fast_ad where type='1' and end_time>getdate() order by OrderID desc, id desc", "banner").Tables[0].DefaultView;
            banner_ad.DataBind();

            HotSearch.DataSource = DbHelper.ExecuteTable(CommandType.Text, "select id,name from JobTree where indexSearch=1", null).DefaultView;
            HotSearch.DataBind();
            BrivaNor.BLL.Config.UIConfig uiConfig = new BrivaNor.BLL.Config.UIConfig();
            _phone = uiConfig.Phone;
        }
        protected void P_Button_Click(object sender, EventArgs e)
        {
            string Pname;
            string Ppwd;

            Pname = Request.Form["P_Name"].Trim();
            Ppwd = Request.Form["P_Pwd"].Trim();

            // login receives the md5 hash of the trimmed password, not the plain text.
            bool isTrue=Person_Class.login(Pname, C1.md5(Ppwd));
            if (isTrue == true)
            {
                C1.UserCookie(Pname.Trim());
                BrivaNor.BLL.Person.Account.Signin(Pname.Trim());
                string Url = "http://" + Request.Url.Authority + "/Person/Default.aspx";
                // Passing false means Response.Redirect does not end the response immediately, so
                // the rest of the request still completes.
                Response.Redirect(Url, false);
                            
            }
            else
            {

                C1.JsWindows("用户名或密码错误！", Request.Url.AbsoluteUri);
            }
        }

        protected void C_Button_Click(object sender, EventArgs e)
        {
            string Cname;
            string CPwd;

            Cname = Request.Form["C_Name"].Trim();
            CPwd = Request.Form["C_Pwd"].Trim();

            bool isTrue = Company_Class.login(Cname, C1.md5(CPwd));

            // Failure hands the message and the current URL to JsWindows. Success mirrors the
            // person flow with the company cookie, company sign-in and company home page.
            if (isTrue == false)
            {
                C1.JsWindows("用户名或密码错误！", Request.Url.AbsoluteUri);
            }
            else
            {
                C1.qyCookie(Cname);
                BrivaNor.BLL.Company.Account.Signin(Cname);
                string Url = "http://" + Request.Url.Authority + "/Company/Default.aspx";
                Response.Redirect(Url, false);
            }
        }
    }
}
