/*
 * Runs a company registration page. On first load, a non-empty q("jsaction") triggers a name
 * lookup in Company_Login that answers "1" and ends the response when the name exists; otherwise
 * the page fills PurviewDDL and loads agreement text into xieyi. On submit, Button2_Click checks
 * the name, captcha and uniqueness in that order, then inserts the new company into four tables
 * with one batched command. It then optionally emails the details, sets the company cookie and
 * redirects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor.Code;
using ClassLibrary1;

namespace BrivaNor
{
    public partial class Company_reg1 : ClassLibrary1.Class1
    {
        /// <summary>
        /// Holds regreadme from the first matching Page_Basemeans row, and stays null on postback
        /// or when no row exists.
        /// </summary>
        public string xieyi;
        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = DateTime.Now;
            if (!IsPostBack)
            {
                string qyName;
                string sqlstring;
                SqlParameter[] parameters;
                SqlDataReader sqlDr;
                SqlDataReader reader;
                //如果jsaction不为空，发起ajax请求
                if (!string.IsNullOrEmpty(q("jsaction")))
                {
                    // The username query value must be present, since ToString on a missing value
                    // throws.
                    qyName = MyFormatstr(Request.QueryString["username"].ToString());
                    sqlstring = "select * from [Company_Login] where qyname = @name";
                    parameters = new SqlParameter[] {
		    			new SqlParameter("@name",qyName)
		    	};
                    using (sqlDr = DbHelper.ExecuteReader(CommandType.Text, sqlstring, parameters))
                    {
                        if (sqlDr.Read())
                        {
                            // Response.End stops the page so the caller gets only "1"; when no row
                            // matches, the full page renders instead.
                            Response.Write("1");
                            Response.End();

                        }
                    }
                }
                if (!IsPostBack)
                {
                    // The "-1" item is added before MyListDDLTree runs, so it comes first in the
                    // list.
                    PurviewDDL.Items.Add(new ListItem("主页", "-1"));
                    MyListDDLTree(0, "FromTree", PurviewDDL);
                    using (reader = MyDataReader("select regreadme from [Page_Basemeans] where readobject='Company'"))
                    {
                        if (reader.Read())
                        {
                            xieyi = reader[0].ToString();
                        }
                    }
                }
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // This check runs before the captcha and database checks, so these names never reach
            // the database.
            if (strClass.IsChina(uname.Text.Trim()))
            {
                this.JsWindows("注册名不能包含中文");
                return;
            }
            //验证码验证
            string code = ucode.Text.ToLower();
            // The null test must come first so the cookie indexer is never used on a missing
            // cookie. The comparison is case-sensitive against lowercased input, so a stored code
            // with capitals never matches.
            if (Request.Cookies["yzmCookiestr"] == null || code != Request.Cookies["yzmCookiestr"]["ImgCode"].ToString())
            {
                this.JsWindows("验证码错误！");
                return;
            }
            //改用户是否已经注册
            string sqlstr = "select * from [Company_Login] where qyname = @name";
            SqlParameter[] checkParameters = new SqlParameter[] {
                new SqlParameter("@name", uname.Text.Trim())
            };
            //执行sql语句
            using (SqlDataReader myreader = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, sqlstr, checkParameters))
            {
                // Any row counts as taken, and the query compares the trimmed name.
                if (myreader.Read())
                {
                    this.JsWindows("该用户已经被注册");
                    return;
                }
            }
            // These formatted values go to the email and cookie only, while the insert parameters
            // use the raw trimmed text.
            string userName = MyFormatstr(uname.Text.Trim());
            // Produces the MD5 hash string that is stored; the password is not trimmed first.
            string userPwd = FormsAuthentication.HashPasswordForStoringInConfigFile(pwd.Text, "MD5");
            string userQue = MyFormatstr(question.Text);
            string userAns = MyFormatstr(answer.Text);
            string userIP = Request.ServerVariables["REMOTE_ADDR"];
            string nowTime = DateTime.Now.ToString();
            BrivaNor.BLL.Config.UIConfig MyUIconfig = new BrivaNor.BLL.Config.UIConfig();
            string isPast1;
            // Application["PageisPast"] must be set, since ToString on null throws. Its value
            // picks which of the two status strings the new rows store.
            if (Application["PageisPast"].ToString() == "是")
            {
                isPast1 = "通过";
            }
            else
            {
                isPast1 = "未通过";
            }
            //插入语句
            string sqlstr1 = "insert into [Company_Login] (qyname, qypwd, regtime, question, answer, isPast, IPAdd, baoTimeType, baoTime, baoCount, HostName, HostClass, serverTime) values (@name,@pwd,getdate(),@question,@answer,@isPast,@ip,'普通服务','1',@baoCount,@hostName,@hostClass,getdate())";
            // The leading semicolons let the three strings join into one batch that shares @name,
            // @isPast and @nowTime. @nowTime fills both up_time and overtime.
            string sqlstr2 = ";insert into [Company_Basemeans] (pname,qyimg,qylxbm,qylookcount,isPast,piczp,famous,up_time,overtime,qyemail,ShoworDisable)values (@name,'nologo.gif','人力部','0',@isPast,'未通过图招','普通',@nowTime,@nowTime,@email,'s_lxdh,s_email')";
            string sqlstr3 = ";insert into [qygoldmanage] (qyname,qygold) values (@name,@gold);insert into [mapkey] (username) values (@name)";
            // Every name used in the three statements must appear here, since they run as one
            // command.
            SqlParameter[] insertParameters = new SqlParameter[] {
                new SqlParameter("@name", uname.Text.Trim()),
                new SqlParameter("@pwd", userPwd),
                new SqlParameter("@question", question.Text),
                new SqlParameter("@answer", answer.Text),
                new SqlParameter("@isPast", isPast1),
                new SqlParameter("@ip", userIP ?? string.Empty),
                new SqlParameter("@baoCount", Convert.ToString(MyUIconfig.puMaxZW)),
                new SqlParameter("@hostName", PurviewDDL.SelectedItem.Text),
                new SqlParameter("@hostClass", PurviewDDL.SelectedItem.Value),
                new SqlParameter("@nowTime", nowTime),
                new SqlParameter("@email", email.Text),
                new SqlParameter("@gold", Application["PageAddgold"].ToString())
            };
            //执行sql语句 

            using (SqlDataReader insertReader = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, sqlstr1 + sqlstr2 + sqlstr3, insertParameters))
            {
            }
            // The email is skipped when the address is empty after trimming.
            if (!string.IsNullOrEmpty(email.Text.Trim()))
            {
                Code.Company_Class.Reg_SendEmail("", userName, pwd.Text, userQue, userAns, Application["PageTitle"], Application["PageUrl"], email.Text.Trim());
            }
            //用户cookie
            this.qyCookie(userName);
            //跳转
            this.JsWindows("注册成功，请填写完成您的基本资料方可进行正常的招聘。", "reg_Basemeans.aspx");
        }
    }
}
