/*
 * Shows one person's resume page, chosen by the pname or id query value. Template "1" is
 * redirected to a separate URL form. For other templates it binds the profile, WillJob and contact
 * repeaters, adds one to the view count and loads a video name. Contact visibility is then decided
 * in order: a logged-in person sees only their own contact details. Failing that, a company cookie
 * is checked for verification, the subscription window or a paid-view cookie. An administrator
 * check runs last. The confirm button charges points for a view, and the login button signs a
 * company in and reloads the page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using ClassLibrary1;
using System.Web.SessionState;
using System.Data.Sql;
using System.Data.Common;
using BrivaNor.Code;

namespace BrivaNor
{
    public partial class Person_lookAll : BrivaNor.Class1
    {
        BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        public string nameid;
        public string s_username;
        public string s_qyUser;
        public int uid;

		public string s_style;
        public string cookurl;
        public string VideoUrl;

        /// <summary>
        /// Used only by the login handler.
        /// </summary>
        System.Data.SqlClient.SqlDataReader dr;
        System.Data.DataTable qzyx_Table;

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = System.DateTime.Now;

            if (Request.Cookies["qyUser"] != null && !string.IsNullOrEmpty(Request.Cookies["qyUser"]["name"]))
            {
                loginDiv.Visible = false;
            }

			s_style = UI.default_style;

            // The page path serves as a cookie name in the paid-view check and as text in the
            // charge record.
            cookurl = Request.Url.AbsolutePath;

            string name=q("pname");
            string strSql = null;

            int n;
            if (name == "") {
                n = System.Convert.ToInt32(q("id"));
                uid = System.Convert.ToInt32(q("id"));
                // n is an int, so only a number can be placed into this statement; empty or
                // non-numeric id text throws FormatException.
                strSql = "select [pname],[realname],[templatenum] from [Person_Basemeans] where id=" + n + "";
            }
            else {
                strSql = "select [pname],[realname],[templatenum],[id] from [Person_Basemeans] where pname='" + SqlText(name) + "'";
            }
            System.Data.DataTable newss = base.MyDataSet(strSql, "tb1").Tables[0];
            if (newss.Rows.Count > 0)
            {

                string templatenum = newss.Rows[0][2].ToString();
                switch (templatenum)
                {
                    case "1":                        
                        if (name != "")
                            uid = System.Convert.ToInt32(newss.Rows[0]["id"]);
                        // Response.Redirect(url) ends the response, so nothing below runs for
                        // template "1". uid comes from the query for an id lookup and from the row
                        // for a name lookup.
                        Response.Redirect("/Person_LookAll1/id-" + uid + ".html");
                        break;
                }

                //Person_basemean
                nameid = newss.Rows[0][0].ToString();
                s_username = newss.Rows[0][1].ToString();
                string zhiwei = "SELECT * FROM [Person_Basemeans] where pname='" + SqlText(nameid) + "'";
                RB1.DataSource = base.MyDataSet(zhiwei, "RB1").Tables[0].DefaultView;
                RB1.DataBind();

                //WillJob
                string qzkstr = "select * from WillJob where pname='" + SqlText(nameid) + "'";
                qzyx_Table = base.MyDataSet(qzkstr, "qzyx").Tables[0];
                qzyx.DataSource = qzyx_Table.DefaultView;
                qzyx.DataBind();

                //联系方式
                lxfsRP.DataSource = base.MyDataSet(zhiwei, "lxfsRP").Tables[0].DefaultView;
                lxfsRP.DataBind();
                // There is no IsPostBack check, so postbacks such as the confirm and login clicks
                // also raise the view count.
                base.MysqlExecute("update [Person_Basemeans] set lookcount=lookcount+1 where pname='" + SqlText(nameid) + "'");



                //视频
                System.Data.SqlClient.SqlDataReader dr_v = base.MyDataReader("select VideoName from Video where UserName='" + SqlText(nameid) + "' and UserClass='个人'");

                if (dr_v.Read())
                {
                    VideoUrl = dr_v[0].ToString();
                }
                dr_v.Close();
            }
            else
            {
                JsWindows("该会员还未任何资料", "../Default.aspx");
                return;
            }


            //个人用户查看
            if (!BrivaNor.BLL.Person.Account.IsLogin())
            {
                lxfsRP.Visible = false;
                boollxfs.Text = "您还没有登录本站或您不是本站会员，所以暂时无法查阅人才的联系方式！如果您想了解人才的详细信息，请先登录！如果您还不是本站会员请先免费注册！";
            }
            else
            {
                //个人查看时验证用户继续
                string SQL1;
                string uname = "";
                if (name != "")
                    SQL1 = "select [pname] from [Person_Basemeans] where pname='" + SqlText(name) + "'";
                else
                    SQL1 = "select [pname] from [Person_Basemeans] where id='" + SqlText(q("id")) + "'";

                // Looks the viewed person up again, by name or by id, to compare with the
                // logged-in account below.
                DataRow dr1 = base.MyDataSet(SQL1, "mytable").Tables[0].Rows[0];
                string uname1 = (string)dr1["pname"];
                DataRow dr2 = base.MyDataSet("select [username] from [Person_Login] where username='" + SqlText(BrivaNor.BLL.Person.Account.GetCurrentUserUsername()) + "'", "mytable").Tables[0].Rows[0];
                string uname2 = (string)dr2["username"];
                // A person can see only their own contact details; a name mismatch hides them.
                if (uname1 != uname2)
                {
                    lxfsRP.Visible = false;
                    boollxfs.Text = "您是个人用户，出于隐私保护，不能查看其他个人的联系方式。";
                }
                else
                {
                    lxfsRP.Visible = true;
                    boollxfs.Visible=false;

                }

                return;

            }
            //企业用户查看
            if (Request.Cookies["qyUser"] == null)
            {
                lxfsRP.Visible = false;
                boollxfs.Text = "您还没有登录本站或您不是本站会员，所以暂时无法查阅人才的联系方式！如果您想了解人才的详细信息，请先登录！如果您还不是本站会员请先免费注册！";
            }
            else
            {
                lxfsRP.Visible = true;
                boollxfs.Text = "";

                s_qyUser = Server.UrlDecode(Request.Cookies["qyUser"]["name"]);
                System.Data.DataRow qydr = base.MyDataSet("select [isPast],[baoTimeType],[baoTime] from [Company_Login] where qyname='" + SqlText(s_qyUser) + "'", "lookperson").Tables[0].Rows[0];
                if (qydr[0].ToString() == "未通过")
                {
                    lxfsRP.Visible = false;
                    boollxfs.Text = "请确认贵企业是否通过了企业验证，或者联系管理员！";
                }
                else
                {

                    //查看包月过期时间是否过期，如果查看的话
                    TimeSpan ts = DateTime.Now.Subtract(DateTime.Parse(qzyx_Table.Rows[0]["AddTime"].ToString()));
                    //4.如果企业是包月会员，则不需要查阅点数
                    if ((qydr["baoTimeType"].ToString() != "普通服务") && (ts.Days < (int)qydr["baoTime"]))
                    {
                        lxfsRP.Visible = true;
                        boollxfs.Visible = false;
                        pageDiv.Visible = false;
                        confirm.Visible = false;
                    }
                    else
                    {
                        //5.如果企业不是包月会员，则需要查阅点数
                        if (Request.Cookies[cookurl] != null)
                        {
                            pageDiv.Visible = false;
                            confirm.Visible = false;
                        }
                    }
                }

                return;

            }
            //管理员查看
            if (!BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                lxfsRP.Visible = false;
                boollxfs.Text = "您还没有登录本站或您不是本站会员，所以暂时无法查阅人才的联系方式！如果您想了解人才的详细信息，请先登录！如果您还不是本站会员请先免费注册！";
            }
            else
            {
                lxfsRP.Visible = true;
                boollxfs.Visible = false;
            }
        }

        /// <summary>
        /// s_qyUser and nameid are set by Page_Load, which runs on this postback before the click
        /// handler.
        /// </summary>
        protected void sure_ServerClick(object sender, System.EventArgs e)
        {
            //判断企业点数是否足够,如果不足则弹出对话框并跳回首页
            if (Application["PageLookMoney"].ToString() == "1")
            {
                int n = Company_Class.Exists_Gold(s_qyUser);
                // Exists_Gold returning 0 ends the view with a message and a redirect.
                if (n == 0)
                {
                    base.JsWindows("您的可用点数不够", "../default.aspx");                    
                    return;
                }
                // The charge cookie is named after the viewed person and lasts one day, so the
                // same browser pays once per person per day.
                if (Request.Cookies[nameid] == null)
                {
                    HttpCookie cok = new HttpCookie(nameid);
                    cok.Expires = System.DateTime.Now.AddDays(1.0);
                    Response.Cookies.Add(cok);
                    // Example: a balance of 50 and a page price of 5 store 45 as the new balance
                    // row.
                    n -= int.Parse(Application["PageLookMoneyText"].ToString());

                    string strsql = "insert into qygoldmanage values('" + SqlText(s_qyUser) + "','" + n + "','【查看个人简历】" + SqlText(this.cookurl) + "','" + System.DateTime.Now + "')";
                    base.MysqlExecute(strsql);
                }
            }
            lxfsRP.Visible = true;
            boollxfs.Visible = false;
            pageDiv.Visible = false;
            confirm.Visible = false;
        }
        protected void loginButton_Click(object sender, EventArgs e)
        {
            string LogName, Pwd;
            string urlStr = Request.Url.AbsolutePath;
            // Both inputs go through MyFormatstr and are then sent as parameters, with the
            // password hashed by md5 before comparison.
            LogName = base.MyFormatstr(loginText.Text.Trim());
            Pwd = base.MyFormatstr(loginText2.Text.Trim());

            SqlParameter[] arParams = new SqlParameter[2];
            arParams[0] = new SqlParameter("@LogName", LogName);
            arParams[1] = new SqlParameter("@Pwd", md5(Pwd));

            string strSql = "select * from [Company_Login] where qyname = @LogName and qypwd = @Pwd";
            using (dr=(SqlDataReader)BrivaNor.Code.DbHelper.ExecuteReader(System.Data.CommandType.Text, strSql, arParams))
            {           
                if (dr.Read())
                {
                    // On a match the company cookie is set and the same path is reloaded;
                    // otherwise an error alert points back to it.
                    qyCookie(LogName);
                    Response.Redirect(urlStr);
                }
                else
                {
                    base.JsWindows("用户名或密码错误！", urlStr);                                    
                }
            }
        }
    }
}
