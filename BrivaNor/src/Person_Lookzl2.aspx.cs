/*
 * Shows a job seeker's résumé to a logged-in company account and charges points for some views. On
 * first load it requires a referrer and the qyUser cookie. It loads the seeker's WillJob row, then
 * the company's verification status. When m is "m", the referrer is outside /Company/ and no
 * qygoldmanage row exists for the seeker, it writes a charge row holding the reduced balance. It
 * then resolves the seeker by pname or id, logs the view in qyDownWillJob for packages whose Team
 * row says 份内, and binds the qzyx, RB1 and lxfsRP repeaters.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using System.Web.UI.HtmlControls;

using BrivaNor.Code;
namespace BrivaNor
{
    public partial class Person_Lookzl2 : Class1
    {
        BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        /// <summary>
        /// urlid starts as the id query value and is replaced by the WillJob row's id when the page
        /// is opened by pname; url_nameid holds the Person_Basemeans row id found through the
        /// seeker's pname.
        /// </summary>
        public string urlid,url_nameid;
        public string _ShoworDisable;//是否屏蔽简历
        public string ppur;
        /// <summary>
        /// nameid is the seeker's pname, s_username the real name and s_userJob the job text from
        /// WillJob; s_qyUser is the company name decoded from the cookie; willtime is the WillJob
        /// row's AddTime.
        /// </summary>
        public string s_username, nameid, s_userJob, s_qyUser, willtime;//qyUser:单位用户
        /// <summary>
        /// 页面皮肤样式
        /// </summary>
        public string s_style;
        public string cookurl;
        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = DateTime.Now;

            s_style = UI.default_style;
            urlid = q("id");//个人id
            string m = q("m");//解密参数
            string sql;
            // a becomes true when the previous page lies under /Company/, and only a false value
            // lets the point charge run.
            bool a=false;
            if (!IsPostBack)
            {
                // Both checks are needed up front because the referrer is read again later for the
                // path test and the charge label, and the cookie supplies the company name.
                if (Request.UrlReferrer == null || Request.Cookies["qyUser"] == null)
                {
                    JsWindows("请登陆后再查看", "../default.aspx");
                    return;
                }
                s_qyUser = System.Web.HttpUtility.UrlDecode(Request.Cookies["qyUser"]["name"]);
                //获得意向开始时间
                string s_willTime = "select * from WillJob where id='" + SqlText(urlid) + "'";
                // Only the first row is read for willtime, while the whole table is bound to qzyx.
                DataTable dd_willtime = MyDataSet(s_willTime, "qzyx").Tables[0];
                willtime = dd_willtime.Rows[0]["AddTime"].ToString();
                qzyx.DataSource = dd_willtime.DefaultView;
                qzyx.DataBind();

                //判断是否是已经购买了简历的人
                string IsInPersonBase = null;
                // The query filters on personid alone, so any earlier qygoldmanage row for this
                // seeker sets IsInPersonBase and skips the charge below; with no id, an empty
                // string is passed.
                using (SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select top 1 personid from [qygoldmanage] where personid=@id", new SqlParameter("@id", urlid ?? "")))
                {
                    if (dr.Read())
                    {
                        IsInPersonBase = dr["personid"].ToString();
                    }
                }

                // Joins Company_Login to Company_Basemeans by company name; isPast drives the
                // status check and baoTimeType the package lookup further down.
                DataRow d = MyDataSet("select [t1].[isPast],[baoTimeType],[baoTime],t2.[qyname] from [Company_Login] t1 inner join [Company_Basemeans] t2 on (t1.qyname = t2.pname) where t1.qyname='" + SqlText(s_qyUser) + "'", "lookperson").Tables[0].Rows[0];
                if (d["isPast"].ToString() == "未通过")
                {
                    JsWindows("请确认贵企业是否通过了企业验证，或者联系管理员！", "../Default.aspx");
                    a = false;
                    return;
                }
                else
                {
                    string s = Request.UrlReferrer.AbsolutePath;//获得上一次访问的文件
                    if (s.Contains("/Company/")) 
                    {
                       a = true;
                    }
                    // The charge needs all three conditions. It runs before the pname lookup, so
                    // it records the id from the query rather than one that lookup may set.
                    if (m == "m" && a == false && IsInPersonBase != urlid) //判断
                    {
                        int gold = BrivaNor.Code.Company_Class.Exists_Gold(s_qyUser);//读取自己原先的点数
                        if (gold == 0)//如果点数不足
                        {
                            JsWindows("您的可用点数不够", "../Company/goldManage.aspx");
                            return;
                        }
                        else//反之操作
                        {
                            // The new balance is the old one minus the per-view price held in
                            // Application state; for example 10 points and a price of 2 store 8.
                            gold = gold - int.Parse(Application["PageLookMoneyText"].ToString());
                            // The row keeps the remaining balance in qygold, the referrer path as
                            // the goldshow label and the seeker id in personid, which is what the
                            // personid lookup finds on later views.
                            sql = "insert into qygoldmanage (qyname,qygold,goldshow,addgoldtime,personid) values ('" + SqlText(s_qyUser) + "','" + gold + "','【查看个人简历】" + SqlText(Request.UrlReferrer.PathAndQuery) + "',getdate(),'" + SqlText(urlid) + "')";
                            MysqlExecute(sql);//执行操作
                        }
                    }
                    //**********以上判断完成，我开始执行c主要操作，读取个人资料**********

                    if (q("pname") != "")
                    {
                        sql = "select [id],[pname],[prealname],[JobPostText] from [WillJob] where pname='" + SqlText(q("pname")) + "'";
                    }
                    else
                    {
                        sql = "select [id],[pname],[prealname],[JobPostText] from [WillJob] where id='" + SqlText(q("id")) + "'";
                    }
                    DataTable dt = MyDataSet(sql, "tb1").Tables[0];
                    // With a pname lookup the seeker's id comes from column 0 and replaces the
                    // query id; columns 1 to 3 are pname, prealname and JobPostText in the
                    // select's order.
                    if (dt.Rows.Count > 0)
                    {
                        if (q("pname") != "")
                        {
                            urlid = dt.Rows[0][0].ToString();
                        }
                        nameid = dt.Rows[0][1].ToString();
                        s_username = dt.Rows[0][2].ToString();
                        s_userJob = dt.Rows[0][3].ToString();

                    }
                    else
                    {
                        JsWindows("该会员还未填写求职意向", "../default.aspx");
                        return;
                    }
                    //判断如果是红色套餐用户，如果个人数据未被查看过，则记录在【红色套餐用户 和 红色套餐用户已经下载到的简历表：qyDownWillJob中】
                    //判断时间是否是在份内

                    string baotimetype = null;
                    // Looks up the company's package in Team by name; when no row matches,
                    // baotimetype stays null and the download log is skipped.
                    SqlDataReader SqlStr = (SqlDataReader)MyDataReader("select * from [Team] where team_name='" + SqlText(d["baoTimeType"]) + "'");
                    using (SqlStr)
                    {
                        if (SqlStr.Read())
                        {
                            baotimetype = SqlStr["dayorAn"].ToString();
                        }
                    }
                    if (baotimetype == "份内")
                    {
                        //先判断红色套餐用户 和 红色套餐用户已经下载到的简历表：qyDownWillJob是否存在数据
                        SqlDataReader SqlStr1 = MyDataReader("select * from qyDownWillJob where qyname='" + SqlText(s_qyUser) + "' and userid='" + SqlText(urlid) + "'");
                        using (SqlStr1)
                        {
                            // A view is logged once per company and seeker: the insert runs only
                            // when no qyDownWillJob row exists for that pair, and it stores an
                            // HTML link back to this page's raw URL.
                            if (!SqlStr1.Read())
                            {
                                MysqlExecute("insert into qyDownWillJob values ('" + SqlText(s_qyUser) + "','" + SqlText(urlid) + "','<a href=.." + SqlText(Request.RawUrl) + " target=_blank>查看[" + SqlText(s_username) + "]个人简历</a>')");
                            }
                        }
                    }
                    //***********************--owari--********************************
                    string sqlstr = "SELECT * FROM [Person_Basemeans] where pname='" + SqlText(nameid) + "'";
                    DataTable dt1 = MyDataSet(sqlstr, "PersonRB1").Tables[0];
                    // Takes the first Person_Basemeans row matched by pname; the same query runs a
                    // second time to feed the contact repeater.
                    url_nameid = dt1.Rows[0]["id"].ToString();
                    //判断是否屏蔽
                    _ShoworDisable = dt1.Rows[0]["ShoworDisable"].ToString();
                    //我赋值好首先的页面用户信息 ,开始赋值职业亮点
                    RB1.DataSource = dt1.DefaultView;
                    RB1.DataBind();
                    //********我赋值留给开始联系方式
                    lxfsRP.DataSource = MyDataSet(sqlstr, "lxfsRP").Tables[0].DefaultView;
                    lxfsRP.DataBind();
                }
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s; null gives null, which concatenation turns into an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
