/*
 * Runs an admin page that lists companies through a filtered, paged query and acts on single
 * companies chosen by an "Action" parameter. The actions cover review status, recommendation and
 * picture flags, deletion, point top-ups, password and profile edits, template choice and
 * paid-tier changes. Page_Load runs the action branches first. Branches that show their own panel
 * and return do so before the list is built, so Session["url"] still holds the last list URL that
 * their later redirects go back to. Button handlers run after Page_Load on the same postback and
 * read fields it filled, such as s_check, pname and usergold. Point balances are kept as ledger
 * rows in qygoldmanage, and the row with the highest id is read as the current balance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace BrivaNor
{
    /// <summary>
    /// Helpers used here but not defined here (AdminLogin, JsWindows, NoPurview, MyDataSet,
    /// MyDataReader, MysqlExecute, MyFormatstr, MyListDDLTree, qyCookie, q) come through the Class1
    /// base.
    /// </summary>
    public class Admin_Admin_searchCompany : Class1
    {
        #region 页面控件
        protected HtmlForm form1;
        /// <summary>
        /// Panel holding the company list. Each action branch that shows its own panel hides this
        /// one first.
        /// </summary>
        protected Panel manage;
        protected TextBox searchText;
        protected Button searchButton;
        /// <summary>
        /// Paged company list bound at the end of Page_Load. Its item templates call yyzz,
        /// qyimgLogo, bao_guoqi, tjtz_guoqi and RP1_qyqq, which read the current row through Eval.
        /// </summary>
        protected Repeater RP1;
        protected Button isPast_Yes;
        protected Button isPast_No;
        protected Button smsSendAll;
        protected Button del_Button;
        /// <summary>
        /// Receives the pager markup from Paginator.wzPagination after the list is bound.
        /// </summary>
        protected HtmlGenericControl paging;
        protected Panel zwCountPanel;
        protected TextBox zwCountText;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox SMSCount;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected Button zwCountButton;
        protected Panel Addgold;
        protected TextBox goldshow;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox addgolddl;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected Button AddGold_Button;
        protected Button Back_Button;
        protected Repeater addgoldList;
        protected Panel Team_Panel;
        /// <summary>
        /// Tier choices are filled once on the first load of the Team action. Each item's text has
        /// the form famous-pic-[name] plus a cost span, and Team_Button_Click splits that text on
        /// '-'.
        /// </summary>
        protected RadioButtonList Team_DDL;
        protected TextBox start_time;
        protected TextBox end_time;
        protected Button Team_Button;
        protected Button Team_Button_Back;
        protected Panel EditPwd;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        /// <summary>
        /// New password entered on the EditPwd panel. Button2_Click stores its MD5 hash.
        /// </summary>
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected CompareValidator CompareValidator1;
        protected Button Button2;
        protected Panel EditMessage;
        protected TextBox TextBox3;
        protected DropDownList ddl_color;
        protected TextBox TextBox4;
        protected TextBox TextBox5;
        protected DropDownList DropDownList1;
        protected DropDownList DropDownList2;
        protected DropDownList DropDownList3;
        protected TextBox TextBox6;
        protected TextBox TextBox7;
        protected RadioButtonList RadioButtonList1;
        protected TextBox TextBox8;
        protected TextBox TextBox9;
        protected TextBox TextBox10;
        protected TextBox TextBox11;
        protected TextBox TextBox12;
        protected TextBox TextBox13;
        protected TextBox TextBox14;
        protected TextBox TextBox15;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox TextBox16;
        protected TextBox TextBox17;
        protected TextBox TextBox18;
        protected Button EditMessageButton;
        protected Panel mb;
        protected Repeater Repeater1;
        #endregion

        #region 页面变量与对象
        /// <summary>
        /// Newest ledger balance, or "0" when the company has no ledger rows. Only the Addgold
        /// branch sets it, and AddGold_Button_Click adds the entered amount to it.
        /// </summary>
        public string usergold;
        public string qyname;
        public string pname;
        public string qyGold;
        /// <summary>
        /// Review status read just before the isPast action flips it.
        /// </summary>
        public string isPast;
        /// <summary>
        /// piczp, famous and baotimetype mirror the company's current flags. Only the Team branch
        /// loads them, for the tier panel to show.
        /// </summary>
        public string piczp;
        public string famous;
        public string baotimetype;
        /// <summary>
        /// Sum of every qygold row for the company. It falls back to 0 when the query yields no int
        /// value.
        /// </summary>
        public int qyCountGold;
        /// <summary>
        /// session holds the admin name from the AdminUser cookie. s_check is the comma list of
        /// checked row ids, Pruview is the admin's region list ("-1" means no region filter), and
        /// c_sql is the WHERE text for the list query.
        /// </summary>
        string session, s_check, Pruview, c_sql;
        /// <summary>
        /// Option lists (value, label) for the list filters. Page_Load appends to them on each
        /// request, so every request starts from empty lists.
        /// </summary>
        public List<ClassLibrary1.strClass.dhClass> dh = new List<ClassLibrary1.strClass.dhClass>();
        public List<ClassLibrary1.strClass.dhClass> dh2 = new List<ClassLibrary1.strClass.dhClass>();
        public List<ClassLibrary1.strClass.dhClass> yz = new List<ClassLibrary1.strClass.dhClass>();
        public List<ClassLibrary1.strClass.dhClass> logo = new List<ClassLibrary1.strClass.dhClass>();
        public List<ClassLibrary1.strClass.dhClass> day = new List<ClassLibrary1.strClass.dhClass>();
        private Code.Admin CA = new Code.Admin();
        #endregion

        #region 数据访问辅助
        /// <summary>
        /// Turns a null value into an empty string, so a missing value binds as '' rather than
        /// failing for lack of a value.
        /// </summary>
        private static SqlParameter SqlParam(string name, object value)
        {
            return new SqlParameter(name, value ?? "");
        }

        private static void ExecuteSql(string sql, params DbParameter[] parameters)
        {
            Code.DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Returns the whole result as a DataTable. Callers that index Rows[0] throw
        /// IndexOutOfRangeException when nothing matches.
        /// </summary>
        private static DataTable QueryTable(string sql, params DbParameter[] parameters)
        {
            return Code.DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Returns an open reader. The caller has to close or dispose it, as the using blocks and
        /// the explicit Close/Dispose calls below do.
        /// </summary>
        private static SqlDataReader QueryReader(string sql, params DbParameter[] parameters)
        {
            return Code.DbHelper.ExecuteReader(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Rebuilds a comma list from only its integer parts, in canonical form, for splicing into
        /// "in (...)". For example, " 3, x,07" gives "3,7". Null or empty input gives an empty
        /// string.
        /// </summary>
        private static string IdList(string value)
        {
            List<string> ids = new List<string>();
            foreach (string part in (value ?? "").Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            return String.Join(",", ids);
        }
        #endregion


        /// <summary>
        /// Order matters here: login, filter lists, permission check, then action branches, then
        /// the paged list and Session["url"], then the Team branch. Branches that return skip the
        /// list and leave Session["url"] pointing at the previous list page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            dh.Add(new ClassLibrary1.strClass.dhClass("", "所有企业"));
            dh.Add(new ClassLibrary1.strClass.dhClass("1", "通过审核"));
            dh.Add(new ClassLibrary1.strClass.dhClass("2", "未通过审核"));
            dh.Add(new ClassLibrary1.strClass.dhClass("7", "免费普通企业"));
            dh.Add(new ClassLibrary1.strClass.dhClass("yue", "包月企业"));
            dh.Add(new ClassLibrary1.strClass.dhClass("ji", "包季企业"));
            dh.Add(new ClassLibrary1.strClass.dhClass("nian", "包年企业"));
            yz.Add(new ClassLibrary1.strClass.dhClass("", "不限"));
            yz.Add(new ClassLibrary1.strClass.dhClass("0", "未上传营业执照"));
            yz.Add(new ClassLibrary1.strClass.dhClass("1", "已上传营业执照"));
            logo.Add(new ClassLibrary1.strClass.dhClass("", "不限"));
            logo.Add(new ClassLibrary1.strClass.dhClass("0", "未上传Logo"));
            logo.Add(new ClassLibrary1.strClass.dhClass("1", "已上传Logo"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("", "不限"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("6", "知名企业"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("5", "图招企业"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("3_1", "申请推荐"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("3", "申请图招"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("baodaoqi", "包月/季/年到期"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("tjzpdaoqi", "推荐/图招到期"));
            day.Add(new ClassLibrary1.strClass.dhClass("", "所有"));
            day.Add(new ClassLibrary1.strClass.dhClass("1", "一天内"));
            day.Add(new ClassLibrary1.strClass.dhClass("3", "三天内"));
            day.Add(new ClassLibrary1.strClass.dhClass("7", "一周内"));
            day.Add(new ClassLibrary1.strClass.dhClass("30", "一月内"));
            day.Add(new ClassLibrary1.strClass.dhClass("183", "半年内"));
            day.Add(new ClassLibrary1.strClass.dhClass("365", "一年内"));
            day.Add(new ClassLibrary1.strClass.dhClass("366", "一年外"));


            // A group of checkboxes sharing the name "checkbox" posts its checked values as one
            // comma-joined string. The button handlers split this string.
            s_check = Request["checkbox"];
            pname = q("pname");

            // Reads the cookie without a null check, so a request lacking the AdminUser cookie
            // throws here. AdminLogin runs first, before this read.
            Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"].Values["name"]);
            session = Request.Cookies["AdminUser"].Values["name"];
            // A true result from Exists_Purview denies access and ends the request. Each action
            // below repeats the check with its own code ("13" here, then "14", "15" or "16_0").
            if (CA.Exists_Purview(session, "13"))
            {
                NoPurview();
                return;
            }



            #region "审核通过与审核未通过"
            // Sure=1 sets the famous label to the recommended value, and anything else resets it
            // to ordinary. Either way, overtime becomes now plus 30 days, written as
            // culture-formatted text. The same label is copied to the company's posts in
            // invite_info.
            if (q("Action") == "Afamous")
            {
                if (CA.Exists_Purview(session, "16_0"))
                { NoPurview(); return; }
                string sql1;
                string famous;
                if (q("Sure") == "1")
                {
                    famous = "知企";
                }
                else
                {
                    famous = "普通";
                }
                sql1 = "update [Company_Basemeans] set famous='" + famous + "', up_time=getdate(), overtime='" + DateTime.Now.AddDays(30) + "' where pname = @pname;update [invite_info] set famous = '" + famous + "', uptime=getdate() where qyname = @pname";
                ExecuteSql(sql1, SqlParam("@pname", q("pname")));
                // Session["url"] has to be set by an earlier list view. On a null entry, ToString
                // throws.
                JsWindows("审核提交成功", Session["url"].ToString());
            }
            #endregion
            #region "审核图招"
            // Passing sets piczp and moves overtime to one month from now. Failing changes only
            // piczp and leaves overtime as it was.
            if (q("Action") == "APic")
            {
                if (CA.Exists_Purview(session, "16_0"))
                { NoPurview(); return; }
                string sql2;
                if (q("Sure") == "1")
                {
                    sql2 = "update [Company_Basemeans] set piczp='通过图招', overtime='" + DateTime.Now.AddMonths(1) + "' where pname = @pname";
                    ExecuteSql(sql2, SqlParam("@pname", q("pname")));
                }
                else
                {
                    ExecuteSql("update [Company_Basemeans] set piczp='未通过图招' where pname = @pname", SqlParam("@pname", q("pname")));
                }
                JsWindows("审核提交成功", Session["url"].ToString());
            }
            #endregion
            #region "经济人登录到企业后台"
            // Uses the "pn" value rather than "pname", then sends the browser to the login page.
            if (q("Action") == "dl")
            {
                qyCookie(q("pn"));
                JsWindows("您已经申请代理该企业进行后台管理和操作，请回到主页开始执行动作。", "../Login.aspx");
            }
            #endregion
            #region "取消企业身份"
            // Puts the company's service type, time and post count back to fixed defaults in
            // Company_Login. Company_Basemeans is left unchanged.
            if (q("Action") == "baotime")
            {
                if (CA.Exists_Purview(session, "16_0"))
                { NoPurview(); return; }
                ExecuteSql("update Company_Login set baotimetype='普通服务',baotime='0',baocount='3' where qyname=@pname", SqlParam("@pname", q("pname")));
                JsWindows("已取消当前企业的状态。", Session["url"].ToString());
            }
            #endregion
            #region "审核提交"
            // Toggles the status. Only the exact '未通过' value flips to passed, and any other stored
            // value, including an empty one, flips to not passed. Both tables are updated in one
            // batch so they stay in step.
            if (q("Action") == "isPast")
            {
                if (CA.Exists_Purview(session, "16_0"))
                { NoPurview(); return; }

                string sql = null;
                #region 获取该条记录的企业名称
                string Sql = "select isPast from Company_Basemeans where pname=@pname";
                DataRow DataThe1 = QueryTable(Sql, SqlParam("@pname", pname)).Rows[0];
                isPast = DataThe1[0].ToString();
                #endregion

                #region 设置审核状态开始
                if (isPast == "未通过")
                {
                    sql = "update [Company_Basemeans] set isPast='通过' where pname=@pname;update [Company_Login] set isPast='通过' where qyname=@pname";
                }
                else
                {
                    sql = "update [Company_Basemeans] set isPast='未通过' where pname=@pname;update [Company_Login] set isPast='未通过' where qyname=@pname";
                }
                #endregion
                ExecuteSql(sql, SqlParam("@pname", pname));
                JsWindows("审核提交成功", Session["url"].ToString());
            }
            #endregion
            #region "刷新企业信息表"
            
            // Expires in bulk: service tiers whose serverTime has passed, flags whose overtime has
            // passed, and hot/high-pay post requests whose overtime has passed. Any exception only
            // shows the generic error message.
            if (q("Action") == "F5AllCompany")
            {
                try
                {
                    var sql = "update Company_Login set baotimeType='普通服务', baoTime=1, baoCount=3 where serverTime < getdate();"
                            + "update Company_Basemeans set piczp='未通过图招', famous='普通' where overTime < getdate();"
                            + "update invite_info set hot='申请热门', Height='申请高薪' where overtime < getdate()";
                    MysqlExecute(sql);

                    JsWindows("已成功刷新所有过期企业信息状态及职位。", "Admin_searchCompany.aspx");
                }
                catch
                {
                    JsWindows("出现异常，请联系管理员。", "Admin_searchCompany.aspx");
                }
            }
            #endregion

            
            #region 调整职位数计数据
            //调整职位计数
            if (q("Action") == "zwCount")
            {
                if (CA.Exists_Purview(session, "14"))
                { NoPurview(); return; }
                manage.Visible = false;
                zwCountPanel.Visible = true;
                qyname = q("p");
                if (!this.IsPostBack)
                {
                    // The using covers the following if, so the reader is disposed whether or not
                    // a row is found.
                    using (SqlDataReader dr = QueryReader("select " +
                        "baotimetype, baoCount, SMSCount from Company_Login where qyname=@qyname", SqlParam("@qyname", qyname)))

                        if (dr.Read())
                        {
                            pname = dr["baotimetype"].ToString();
                            zwCountText.Text = dr["baoCount"].ToString();
                            SMSCount.Text = dr["SMSCount"].ToString();
                        }
                }
            }
            #endregion
            #region 删除企业
            // Finds the company name from its id, then deletes it in one batch. Applications are
            // deleted before posts because their subquery selects the post ids from invite_info.
            // Company_Login rows are not touched.
            if (q("Action") == "Del")
            {
                if (CA.Exists_Purview(session, "15"))
                { NoPurview(); return; }
                String id2 = q("id");
                string Sql = "select pname from Company_Basemeans where id=@id";
                DataRow DataThe = QueryTable(Sql, SqlParam("@id", id2)).Rows[0];
                string pname2 = DataThe[0].ToString();

                ExecuteSql("delete from [Company_Basemeans] where pname=@pname;delete from Person_YPmanage where PostID in (select id from invite_info where qyname=@pname);delete from invite_info where qyname=@pname", SqlParam("@pname", pname2));
                Response.Redirect(Session["url"].ToString());
            }
            #endregion
            #region "点数充值"
            if (q("Action") == "Addgold")
            {
                if (CA.Exists_Purview(session, "14"))
                { NoPurview(); return; }
                String cCopyRight = HHLimit.Command.s_copyright();
                if (String.IsNullOrEmpty(cCopyRight) || cCopyRight.Contains("未"))
                {
                    JsWindows("非正版用户，您的充值行为导致的后果将由您自己负责。", "");
                    AddGold_Button.Enabled = false;
                    AddGold_Button.Text = "未授权版本，请企业使用在线充值功能进行充值。";
                }
                

                // SUM returns NULL when the company has no ledger rows. That NULL arrives as
                // DBNull, "as int?" turns it into null, and the result becomes 0. A scalar of a
                // type other than int also ends as 0.
                qyCountGold = (Code.DbHelper.ExecuteScalar(System.Data.CommandType.Text, "select sum(qygold) from qygoldmanage where qyname=@pname", new DbParameter[] { SqlParam("@pname", pname) }) as int?) ?? 0;

                String ysql = "select top 100 t1.*, t2.qyname AS t2qyname from qygoldmanage t1 left join Company_Basemeans t2 on (t1.qyname=t2.pname) where t1.qyname=@pname order by t1.id desc";
                DataTable DataThe = QueryTable(ysql, SqlParam("@pname", pname));
                addgoldList.DataSource = DataThe.DefaultView;
                addgoldList.DataBind();

                manage.Visible = false;
                Addgold.Visible = true;

                // The newest ledger row gives the company name and current balance. With no ledger
                // rows, the name comes from Company_Basemeans and the balance starts at "0"; if
                // that company is also missing, Rows[0] throws.
                SqlDataReader DataThe1 = QueryReader("select top 1 qyname,qygold from qygoldmanage where qyname= @pname order by id desc", SqlParam("@pname", pname));
                if (DataThe1.Read())
                {
                    qyname = DataThe1[0].ToString();
                    usergold = DataThe1[1].ToString();
                }
                else
                {
                    DataRow DataThe2 = QueryTable("select qyname from Company_Basemeans where pname=@pname order by id desc", SqlParam("@pname", pname)).Rows[0];
                    qyname = DataThe2[0].ToString();
                    usergold = "0";
                }
                DataThe1.Close();
                DataThe1.Dispose();
                // Returning here skips the list and leaves Session["url"] as the list page that
                // AddGold_Button_Click later redirects to.
                return;
            }
            #endregion
            #region 修改密码
            if (q("Action") == "EditPwd")
            {
                if (CA.Exists_Purview(session, "14"))
                { NoPurview(); return; }
                manage.Visible = false;
                // Label1 receives pname, which Button2_Click later uses as the Company_Login key.
                SqlDataReader DataThe1 = QueryReader("select * from Company_Basemeans where pname=@pname", SqlParam("@pname", q("pname")));
                if (DataThe1.Read())
                {
                    Label1.Text = DataThe1["pname"].ToString();
                    Label2.Text = DataThe1["qyname"].ToString();
                    Label3.Text = DataThe1["qytype"].ToString();
                    Label4.Text = DataThe1["qydizhi"].ToString();
                }
                DataThe1.Close();
                DataThe1.Dispose();
                EditPwd.Visible = true;
                return;
            }
            #endregion
            #region "修改个人基本信息"
            if (q("Action") == "EditMessage")
            {
                if (CA.Exists_Purview(session, "14"))
                { NoPurview(); return; }
                manage.Visible = false;
                // A non-numeric id makes Convert.ToInt32 throw FormatException before anything is
                // shown.
                int eid = Convert.ToInt32(q("id"));
                #region
                // The company-type tree list is rebuilt on every request, but the industry list is
                // bound only on first display.
                MyListDDLTree(0, "FromTree", DropDownList3);
                if (!this.IsPostBack)
                {
                    #region
                    DropDownList2.DataSource = MyDataSet("select * from [TradeTree]", "TradeTable").Tables[0].DefaultView;
                    DropDownList2.DataTextField = "name";
                    DropDownList2.DataValueField = "name";
                    DropDownList2.DataBind();
                    // Setting SelectedValue on the lists below throws when the stored value is not
                    // one of their items.
                    SqlDataReader DataThe1 = MyDataReader("select * from [Company_Basemeans] where id=" + eid + "");
                    if (DataThe1.Read())
                    {
                        ddl_color.SelectedValue = DataThe1["color"].ToString();
                        //企业名称
                        TextBox3.Text = DataThe1["qyname"].ToString();
                        //英文名称
                        TextBox4.Text = DataThe1["qyname_en"].ToString();
                        //营业执照
                        TextBox5.Text = DataThe1["yyzz"].ToString();
                        //企业性质
                        DropDownList1.SelectedValue = DataThe1["qytype"].ToString();
                        //所属行业
                        DropDownList2.SelectedValue = DataThe1["qyhy"].ToString();
                        //企业公司类型
                        DropDownList3.SelectedValue = DataThe1["qyfromid"].ToString();
                        //注册资本
                        TextBox6.Text = DataThe1["qymoney"].ToString();
                        //法人代表
                        TextBox7.Text = DataThe1["qyfrdb"].ToString();
                        //人员数量
                        RadioButtonList1.SelectedValue = DataThe1["qyrycount"].ToString();
                        //成立时间
                        TextBox8.Text = DataThe1["qycltime"].ToString();
                        //企业简介
                        TextBox9.Text = DataThe1["qyjj"].ToString();

                        //邮政编码
                        TextBox10.Text = DataThe1["qylxbm"].ToString();
                        //联系人
                        TextBox11.Text = DataThe1["qylxr"].ToString();
                        //联系人职位
                        TextBox12.Text = DataThe1["qylxrzw"].ToString();
                        //联系人手机
                        TextBox13.Text = DataThe1["qylxmobile"].ToString();
                        //企业QQ
                        TextBox14.Text = DataThe1["qyqq"].ToString();
                        //企业Email
                        TextBox15.Text = DataThe1["qyemail"].ToString();
                        //企业传真
                        TextBox16.Text = DataThe1["qycz"].ToString();
                        //企业地址
                        TextBox17.Text = DataThe1["qydizhi"].ToString();
                        //企业主页
                        TextBox18.Text = DataThe1["qyhttp"].ToString();
                    }
                    DataThe1.Close();
                    DataThe1.Dispose();
                    #endregion
                }
                #endregion
                EditMessage.Visible = true;
                return;
            }
            #endregion
            #region 安装级别
            // Offers only templates whose id is below 100. This branch does not check permissions
            // before showing them.
            if (q("Action") == "mb")
            {
                manage.Visible = false;
                mb.Visible = true;
                string Sql;
                
                Sql = "select Company_Skin_ID as SkinID,Title, TemplateFloder from Company_Skin where Company_Skin_ID<100";
                DataTable DataThe = MyDataSet(Sql, "BrivaNor_Company_Skin_Power").Tables[0];
                Repeater1.DataSource = DataThe;
                Repeater1.DataBind();
                return;
            }
            if (!String.IsNullOrEmpty(Request["setskin"]))
            {
                // Converting to int before concatenation means only an integer reaches the SQL
                // text. A non-numeric setskin throws FormatException.
                int Skin_Power = Convert.ToInt32(Request["setskin"]);
                string sql;
                
                sql = "update Company_Basemeans set Company_Skin_ID =" + Skin_Power + " where id=@id";
                ExecuteSql(sql, SqlParam("@id", q("id")));
                // Shows the message and falls through, so the list is still built on this request.
                JsWindows("模板修改成功");
            }
            #endregion


            #region 职位类别函数

            int PageSize = 30;
            int PageCount = 0;
            int p_count = 0;
            // A missing Page value converts to 0 and is passed as is to the pager.
            int page = Convert.ToInt32(Request.QueryString["Page"]);

            // The base filter comes from "type". For example, type=yue gives "t2.baotimetype like
            // '%包月%'". Unknown or missing types give "pname <> ''", which only excludes empty
            // names.
            switch (q("type"))
            {
                case "1":
                    c_sql = "t1.isPast='通过'";
                    break;
                case "2":
                    c_sql = "t1.isPast='未通过'";
                    break;
                case "7":
                    c_sql = "famous = '普通'";
                    break;
                case "yue":
                    c_sql = "t2.baotimetype like '%包月%'";
                    break;
                case "ji":
                    c_sql = "t2.baotimetype like '%包季%'";
                    break;
                case "nian":
                    c_sql = "t2.baotimetype like '%包年%'";
                    break;
                default:
                    c_sql = "pname <> ''"; break;

            }
            // The "zt" status filter is ANDed on. Cases 5 and 6 also require overtime to still be
            // in the future, and the two "daoqi" cases select records whose time has already
            // passed.
            switch (q("zt"))
            {
                case "3": c_sql = c_sql + " and t1.piczp = '申请通过图招'"; break;
                case "3_1": c_sql = c_sql + " and t1.famous = '申请知企'"; break;
                case "baodaoqi": c_sql = c_sql + " and t2.serverTime < getdate()"; break;
                case "tjzpdaoqi": c_sql = c_sql + " and t1.overtime < getdate()"; break;
                case "5": c_sql = c_sql + " and piczp = '通过图招' and overtime > getdate()"; break;
                case "6": c_sql = c_sql + " and famous = '知企' and overtime > getdate()"; break;
            }

            // Region-limited admins see only companies whose qyfromID is in their list. IdList
            // drops any non-integer part of that list.
            if (Pruview != "-1")
            {
                c_sql += " and qyfromID in (" + IdList(Pruview) + ")";
            }
            // The age filter measures from overtime for recommendation/picture expiry and from
            // serverTime otherwise.
            string serverTime;
            if (q("zt") == "tjzpdaoqi")
            {
                serverTime = "overtime";
            }
            else
            {
                serverTime = "serverTime";
            }

            // datediff(day, x, getdate()) counts days from x up to now. For example, day=7 keeps
            // rows at most 7 days past x, and 366 keeps rows more than 365 days past.
            switch (q("day"))
            {
                case "1": c_sql = c_sql + " and datediff(day," + serverTime + ",getdate()) <= 1"; break;
                case "3": c_sql = c_sql + " and datediff(day," + serverTime + ",getdate()) <= 3"; break;
                case "7": c_sql = c_sql + " and datediff(day," + serverTime + ",getdate()) <= 7"; break;
                case "30": c_sql = c_sql + " and datediff(day," + serverTime + ",getdate()) <= 30"; break;
                case "183": c_sql = c_sql + " and datediff(day," + serverTime + ",getdate()) <= 183"; break;
                case "365": c_sql = c_sql + " and datediff(day," + serverTime + ",getdate()) <= 365"; break;
                case "366": c_sql = c_sql + " and datediff(day," + serverTime + ",getdate()) > 365"; break;
            }
            switch (q("zz"))
            {
                case "0": c_sql = c_sql + " and (yyzz is null or yyzz = '')"; break;
                case "1": c_sql = c_sql + " and yyzz <> ''"; break;
            }
            switch (q("logo"))
            {
                case "0": c_sql = c_sql + " and (qyimg is null or qyimg = '')"; break;
                // "nologo.gif" counts as no logo here, the same way qyimgLogo treats it.
                case "1": c_sql = c_sql + " and (qyimg <> '' and qyimg <> 'nologo.gif')"; break;
            }
            // Pages the joined tables ordered by t1.id descending, 30 rows a page. Both counts it
            // returns go on to wzPagination.
            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "Company_Basemeans as t1 LEFT JOIN Company_Login as t2 on(t1.pname = t2.qyname)", c_sql, "t1.id", "t1.id desc", page, PageSize, out PageCount, out p_count).DefaultView;
            RP1.DataBind();
            paging.InnerHtml = ClassLibrary1.Paginator.wzPagination(page, p_count, PageCount);
            #endregion
            // Only requests that reach this point update the return URL. Later redirects from
            // actions go back to this exact filtered page.
            Session["url"] = Request.Url.ToString();


            #region "企业身份转换"

            // Runs after Session["url"] is updated, so messages from Team_Button_Click return to
            // this tier page, not to the list.
            if (q("Action") == "Team")
            {
                if (CA.Exists_Purview(session, "16_0"))
                { NoPurview(); return; }
                Team_Panel.Visible = true;
                manage.Visible = false;
                start_time.Text = DateTime.Now.ToString("yyyy-MM-dd");
                // The right join keeps the Company_Login side. When no row matches pname, Rows[0]
                // throws.
                DataRow eidDataThe = QueryTable("select t1.pname, t1.qyname, t1.piczp, t1.famous, t2.baotimetype, t2.serverTime from Company_Basemeans t1 right join Company_Login t2 on (t1.pname = t2.qyname) where pname=@pname", SqlParam("@pname", q("pname"))).Rows[0];
                pname = eidDataThe["pname"].ToString();
                qyname = eidDataThe["qyname"].ToString();
                piczp = eidDataThe["piczp"].ToString();
                famous = eidDataThe["famous"].ToString();
                baotimetype = eidDataThe["baotimetype"].ToString();
                //以下为读取用户当前的点数金币
                DataTable goldTable = QueryTable("select top 1 qygold from qygoldmanage where qyname=@pname order by id desc", SqlParam("@pname", q("pname")));
                // qyGold is the newest ledger balance, or "0" when the company has no ledger rows.
                // Team_Button_Click parses it.
                qyGold = goldTable.Rows.Count > 0 ? goldTable.Rows[0][0].ToString() : "0";
                if (!this.IsPostBack)
                {

                    // The end date defaults to the date part of the current serverTime, taken as
                    // the text before the first space.
                    end_time.Text = eidDataThe["serverTime"].ToString().Split(' ')[0];
                    DataTable DataThe = MyDataSet("select * from team order by id asc", "Team").Tables[0];
                    if (DataThe.Rows.Count > 0)
                    {
                        for (int i = 0; i < DataThe.Rows.Count; i++)
                        {
                            // The text joins team_famous and team_pic with '-' before the
                            // bracketed name. A '-' inside either value would shift the parts
                            // Team_Button_Click reads.
                            Team_DDL.Items.Add(new ListItem(DataThe.Rows[i]["team_famous"].ToString() + "-" + DataThe.Rows[i]["team_pic"].ToString() + "-[" + DataThe.Rows[i]["team_name"].ToString() + "] 所需费用为：<span class='style4'>" + DataThe.Rows[i]["up_money"].ToString() + "</span>", DataThe.Rows[i]["id"].ToString()));

                        }
                    }
                }

            }
            #endregion
        }
        #region "不同项目目录"

        /// <summary>
        /// 营业执照
        /// </summary>
        /// <returns></returns>
        public string yyzz()
        {
            // Eval works only while RP1 is binding a row. An empty file name gives the "not
            // uploaded" icon, and any other name links to the uploaded licence image.
            string yyzz = Eval("yyzz").ToString();
            if (String.IsNullOrEmpty(yyzz))
            {
                return "<img src=\"images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传营业执照\" />";
            }
            else
            {
                return "<a href=\"../Company/UpImage/yyzz/" + Eval("yyzz") + "\" target=_blank><img border=0 src=\"images/img.gif\" width=\"13\" height=\"13\" title=\"已上传营业执照\" /></a>";
            }
        }
        public string qyimgLogo()
        {
            // An empty value or "nologo.gif" counts as missing. Otherwise the icon links to the
            // stored image.
            string qyimglogo = Eval("qyimg").ToString();
            if (String.IsNullOrEmpty(qyimglogo) || qyimglogo == "nologo.gif")
            {
                return "<img src=\"images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传企业图招Logo\" />";
            }
            else
            {
                return "<a href=\"../Company/UpImage/" + Eval("qyimg") + "\" target=_blank><img border=0 src=\"images/img.gif\" width=\"13\" height=\"13\" title=\"已上传企业图招Logo\" /></a>";
            }
        }
        public string bao_guoqi()
        {
            try
            {
                // A null or unparsable serverTime throws FormatException, and the catch turns it
                // into the red error span. Past dates are shown in red and future ones in green.
                DateTime justDateTime = DateTime.Parse(this.Eval("serverTime").ToString());
                if (justDateTime < DateTime.Now)
                {
                    return "<span style='color:red; font-size:14px;'>" + justDateTime.ToShortDateString() + "</span>";
                }
                else
                {
                    return "<span style='color:#5EBB00; font-size:14px;'>" + justDateTime.ToShortDateString() + "</span>";
                }
            }
            catch
            {
                return "<span style='color:red; font-size:14px;'>ServerTime异常</span>";
            }
        }
        public string tjtz_guoqi()
        {
            try
            {
                string datetime = this.Eval("overtime").ToString();
                // An empty overtime shows the "no data" span without parsing. A non-empty value
                // that fails to parse reaches the catch instead.
                if (!String.IsNullOrEmpty(datetime))
                {
                    DateTime justDateTime = DateTime.Parse(datetime);
                    if (justDateTime < DateTime.Now)
                    {
                        return "<span style='color:red; font-size:14px;'>" + justDateTime.ToShortDateString() + "</span>";
                    }
                    else
                    {
                        return "<span style='color:#5EBB00; font-size:14px;'>" + justDateTime.ToShortDateString() + "</span>";
                    }
                }
                else
                {
                    return "<span style='color:red;'>无基本资料</span>";
                }
            }
            catch
            {
                return "<span style='color:red;'>overtime异常</span>";
            }
        }
        public string RP1_qyqq()
        {
            string qqStr = this.Eval("qyqq").ToString();
            // Values shorter than 5 characters count as unset. Otherwise the number goes into a
            // messenger link along with Application["PageTitle"].
            if (String.IsNullOrEmpty(qqStr) || qqStr.Length < 5)
            {
                return "<span style='color:#3596E3;'>未填写QQ。</span>";
            }
            else
            {
                return "<a target='blank' href='tencent://message/?uin=" + qqStr + "&Site=" + Application["PageTitle"] + "&Menu=yes'><img border='0' src='http://wpa.qq.com/pa?p=1:" + qqStr + ":9'></a>";
            }
        }
        #endregion

        #region "主要方法项"

        #region "页面按键动作"
        //判断用户的点数是否足够
        protected int ExistsGold()
        {
            // Takes the newest ledger balance minus the cost of the selected tier. For example,
            // balance 120 and up_money 50 give 70, and balance 30 gives -1. A result of exactly 0
            // is allowed. When the company has no ledger rows, Rows[0] throws.
            string sql = "select top 1 qygold from [qygoldmanage] where qyname=@pname order by id desc";
            DataRow DataThe = QueryTable(sql, SqlParam("@pname", pname)).Rows[0];
            int allGoldOld = int.Parse(DataThe["qygold"].ToString());

            string eid = Team_DDL.SelectedValue;
            DataRow DataThe1 = QueryTable("select up_money from [Team] where id=@id", SqlParam("@id", eid)).Rows[0];
            int addGolednew = int.Parse(DataThe1["up_money"].ToString());
            int allgold = allGoldOld - addGolednew;
            if (allgold >= 0)
            {
                return allgold;
            }
            else
            {
                return -1;
            }



        }
        #endregion

        #endregion

        protected void isPast_Yes_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "16_0"))
            { NoPurview(); return; }

            // Each checked id is looked up on its own. An id with no row throws at Rows[0] and
            // stops the rest of the loop. An empty selection updates nothing but still shows
            // success.
            string[] fieldStr = (s_check ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < fieldStr.Length; i++)
            {
                DataRow eidDataThe = QueryTable("select pname from Company_Basemeans where id=@id", SqlParam("@id", fieldStr[i])).Rows[0];
                string qyname = eidDataThe["pname"].ToString();
                // With a single parameter, "in (@pname)" matches the same rows as "= @pname".
                ExecuteSql("update [Company_Basemeans] set isPast='通过' where pname in (@pname);update [Company_Login] set isPast='通过' where qyname=@pname", SqlParam("@pname", qyname));

            }
            JsWindows("修改成功", Session["url"].ToString());
        }
        protected void isPast_No_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "16_0"))
            { NoPurview(); return; }

            string[] fieldStr = (s_check ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < fieldStr.Length; i++)
            {
                DataRow eidDataThe = QueryTable("select pname from Company_Basemeans where id=@id", SqlParam("@id", fieldStr[i])).Rows[0];
                string qyname = eidDataThe["pname"].ToString();
                ExecuteSql("update [Company_Basemeans] set isPast='未通过' where pname in (@pname);update [Company_Login] set isPast='未通过' where qyname=@pname", SqlParam("@pname", qyname));
            }
            JsWindows("修改成功", Session["url"].ToString());
        }
        /// <summary>
        /// This handler does not check permissions. It builds the comma list of non-empty mobiles
        /// for the checked ids.
        /// </summary>
        protected void smsSendAll_Click(object sender, EventArgs e)
        {
            String fieldAll = s_check;
            string[] fieldStr = (fieldAll ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            String allphone = null;
            foreach (String field in fieldStr)
            {
                using (SqlDataReader DataThe1 = QueryReader("select qylxmobile from Company_Basemeans where id=@id", SqlParam("@id", field)))
                {
                    // The Read result is not checked, so an id with no row makes the column read
                    // below throw.
                    DataThe1.Read();
                    if (String.IsNullOrEmpty(DataThe1[0].ToString()))
                    {
                        continue;
                    }
                    allphone += DataThe1[0].ToString() + ",";
                }
            }
            // Removing the last character drops the trailing comma. For example, "a,b," becomes
            // "a,b", and an empty list sends an empty mobile value.
            JsWindows("复制手机到短信中心", "http://sms.jobsite.example/sms/SendMsg.aspx?mobile=" + (String.IsNullOrEmpty(allphone) ? "" : allphone.Remove(allphone.Length - 1)));
        }
        protected void del_Button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "15"))
            { NoPurview(); return; }

            // Deletes only Company_Basemeans rows, unlike the Del action, which also deletes the
            // company's posts and applications.
            MysqlExecute("delete from [Company_Basemeans] where id in (" + IdList(s_check) + ")");
            JsWindows("修改成功", "Admin_searchCompany.aspx");
        }
        #region 点数管理部分

        #region 充值部分
        /// <summary>
        /// 人工充值提交按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AddGold_Button_Click(object sender, EventArgs e)
        {
            string logtitle = "【人工充值】" + MyFormatstr(goldshow.Text);
            // The new balance is the entered amount plus the newest balance. For example, usergold
            // "40" plus 25 gives 65. usergold is set only when Page_Load ran the Addgold branch on
            // this same postback. Non-numeric input throws.
            int goldUser = Convert.ToInt32(addgolddl.Text.Trim()) + Convert.ToInt32(usergold);
            // Adds a new ledger row rather than updating one. The newest id then becomes the
            // current balance.
            string sql1 = "insert into [qygoldmanage] (qyname,qygold,goldshow,addgoldtime) values (@pname,'" + goldUser + "',@goldshow,'" + System.DateTime.Now.ToShortDateString() + "')";
            ExecuteSql(sql1, SqlParam("@pname", pname), SqlParam("@goldshow", logtitle));
            JsWindows("充值成功", Session["url"].ToString());
        }
        protected void Back_Button_Click(object sender, EventArgs e)
        {
            Response.Redirect("Admin_searchCompany.aspx", true);
        }
        #endregion

        #endregion

        protected void Button2_Click(object sender, EventArgs e)
        {
            // The new password is stored as an MD5 hex hash, keyed by the company name shown in
            // Label1.
            string md5Password = MyFormatstr(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox2.Text, "MD5"));

            string sql = "update Company_Login set qypwd = '" + md5Password + "' where qyname = @qyname";
            try
            {
                ExecuteSql(sql, SqlParam("@qyname", Label1.Text));
                JsWindows("修改成功", Session["url"].ToString());
            }
            catch
            {
                JsWindows("出现错误，请联系管理员", Session["url"].ToString());
            }
        }
        protected void searchButton_Click(object sender, EventArgs e)
        {
            // Free-text search is handled by another page. The text is URL-encoded so it survives
            // the query string.
            Response.Redirect("Admin_searchCompany2.aspx?search=" + Server.UrlEncode(MyFormatstr(searchText.Text)), true);
        }
        /// <summary>
        /// This handler does not check permissions. It depends on the same id value that the
        /// EditMessage branch used to load the form.
        /// </summary>
        protected void EditMessageButton_Click(object sender, EventArgs e)
        {
            int eid = Convert.ToInt32(q("id"));
            string qyname = MyFormatstr(TextBox3.Text);
            string bgcId = ddl_color.SelectedValue;
            string qytype = DropDownList1.SelectedValue;
            string qyhy = DropDownList2.SelectedValue;
            // qyfrom stores the selected item's display text and qyfromid its value, so both
            // columns come from the same tree choice.
            string qyfrom = DropDownList3.SelectedItem.Text.Trim();
            string qyfromid = DropDownList3.SelectedValue;
            string qyname_en = MyFormatstr(TextBox4.Text);
            string yyzz = MyFormatstr(TextBox5.Text);
            string qyrycount = RadioButtonList1.SelectedValue;
            string qymoney = MyFormatstr(TextBox6.Text);
            // qyfrdb is the only field that is also HTML-encoded before storage.
            string qyfrdb = Server.HtmlEncode(MyFormatstr(TextBox7.Text));
            string qycltime = MyFormatstr(TextBox8.Text);
            string qyjj = MyFormatstr(TextBox9.Text);
            string qylxbm = MyFormatstr(TextBox10.Text);
            string qylxr = MyFormatstr(TextBox11.Text);
            string qylxrzw = MyFormatstr(TextBox12.Text);
            string qylxmobile = MyFormatstr(TextBox13.Text);
            string qyqq = MyFormatstr(TextBox14.Text);
            string qyemail = MyFormatstr(TextBox15.Text);
            string qycz = MyFormatstr(TextBox16.Text);
            string qydizhi = MyFormatstr(TextBox17.Text);
            string qyhttp = MyFormatstr(TextBox18.Text);

            string sql = "update Company_Basemeans set "
                        + "qyname=@qyname,"
                        + "qyname_en=@qyname_en,"
                        + "yyzz=@yyzz,"
                        + "qytype=@qytype,"
                        + "qyhy=@qyhy,"
                        + "qyfrom=@qyfrom,"
                        + "qyfromid=@qyfromid,"
                        + "qymoney=@qymoney,"
                        + "qyfrdb=@qyfrdb,"
                        + "qyrycount=@qyrycount,"
                        + "qycltime=@qycltime,"
                        + "qyjj=@qyjj,"
                        + "qylxbm=@qylxbm,"
                        + "qylxr=@qylxr,"
                        + "qylxrzw=@qylxrzw,"
                        + "qylxmobile=@qylxmobile,"
                        + "qyqq=@qyqq,"
                        + "qyemail=@qyemail,"
                        + "qycz=@qycz,"
                        + "qydizhi=@qydizhi,"
                        + "qyhttp=@qyhttp,"
                        + "color=@color where id=@id";
            ExecuteSql(sql,
                SqlParam("@qyname", qyname),
                SqlParam("@qyname_en", qyname_en),
                SqlParam("@yyzz", yyzz),
                SqlParam("@qytype", qytype),
                SqlParam("@qyhy", qyhy),
                SqlParam("@qyfrom", qyfrom),
                SqlParam("@qyfromid", qyfromid),
                SqlParam("@qymoney", qymoney),
                SqlParam("@qyfrdb", qyfrdb),
                SqlParam("@qyrycount", qyrycount),
                SqlParam("@qycltime", qycltime),
                SqlParam("@qyjj", qyjj),
                SqlParam("@qylxbm", qylxbm),
                SqlParam("@qylxr", qylxr),
                SqlParam("@qylxrzw", qylxrzw),
                SqlParam("@qylxmobile", qylxmobile),
                SqlParam("@qyqq", qyqq),
                SqlParam("@qyemail", qyemail),
                SqlParam("@qycz", qycz),
                SqlParam("@qydizhi", qydizhi),
                SqlParam("@qyhttp", qyhttp),
                SqlParam("@color", bgcId),
                SqlParam("@id", eid));
            JsWindows("个人基本资料修改成功！", Session["url"].ToString());
        }


        protected void Team_DDL_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The end date is the start date plus the tier's up_time days. For example, up_time 90
            // moves end_time 90 days past start_time. Unparsable start text throws.
            DataRow DataThe1 = QueryTable("select up_time from team where id=@id", SqlParam("@id", Team_DDL.SelectedValue)).Rows[0];
            int qxDate2 = Int32.Parse(DataThe1["up_time"].ToString());
            end_time.Text = DateTime.Parse(start_time.Text).AddDays(qxDate2).ToString("yyyy-MM-dd");
        }
        #region "身份确认变更"
        protected void Team_Button_Click(object sender, EventArgs e)
        {

            // SelectedIndex > 0 rejects the first tier item as well as no selection.
            if (Team_DDL.SelectedIndex > 0)
            {
                if (start_time.Text != "" && end_time.Text != "")
                {
                    //判断点数金币是否足够
                    if (ExistsGold() >= 0)
                    {
                        string[] fieldStr;
                        string team_DDL2 = Team_DDL.SelectedItem.Text;
                        string isql;
                        // Part 0 is team_famous and part 1 is team_pic, taken from the list item
                        // text.
                        fieldStr = team_DDL2.Split('-');

                        if (fieldStr[1].Contains("图招"))
                        {
                            // For picture tiers, one batch updates the flags and overtime, copies
                            // famous to the posts and writes a ledger row holding the remaining
                            // balance.
                            isql = "update Company_Basemeans set piczp='" + fieldStr[1] + "',famous='" + fieldStr[0] + "', up_time=getdate(), overtime=@overtime where pname=@pname;update invite_info set famous='" + fieldStr[0] + "',uptime=@uptime where qyname=@pname;insert into [qygoldmanage] values (@pname," + ExistsGold() + ",'【身份修改为】 " + fieldStr[0] + " " + fieldStr[1] + "',getdate(), null)";
                            ExecuteSql(isql, SqlParam("@pname", pname), SqlParam("@overtime", end_time.Text.Trim()), SqlParam("@uptime", end_time.Text));
                            JsWindows(qyname + " 已经成功升级为高级企业 类型为： " + fieldStr[0] + " " + fieldStr[1], Session["url"].ToString());
                        }
                        else
                        {
                            string sql1 = "select * from [team] where id=@id";
                            SqlParameter DataThe = new SqlParameter("@id", Team_DDL.SelectedValue);
                            DataTable eiddba = QueryTable(sql1, DataThe);

                            // The (int) casts need up_money and up_time to come back as int
                            // values. Any other type throws InvalidCastException.
                            int qxDate = (int)eiddba.Rows[0]["up_money"];
                            if (int.Parse(qyGold) >= qxDate)
                            {
                                string isEixst = "select baotimetype from Company_Login where qyname=@pname";
                                using (SqlDataReader DataThe2 = QueryReader(isEixst, SqlParam("@pname", pname)))
                                if (DataThe2.Read())
                                {
                                    // The switch happens only when the current service type
                                    // differs from the tier's team_pic. Otherwise the user is told
                                    // the tier is already held.
                                    if (DataThe2[0].ToString() != (string)eiddba.Rows[0]["team_pic"])
                                    {
                                        //点数金币足够	
                                        //点数足够

                                        int tGold = int.Parse(qyGold) - qxDate;
                                        // The ledger row records qyGold minus the tier cost. For
                                        // example, 200 minus 80 gives 80 fewer points: 120.
                                        string sqlA = "insert into qygoldmanage values (@pname,'" + tGold + "','【转换身份服务】" + eiddba.Rows[0]["team_name"] + "',getdate(), null)";
                                        // Service time and post count are added to the current
                                        // values rather than replaced. serverTime is set to the
                                        // chosen end date.
                                        string sqlB = "update Company_Login set baotimetype='" + eiddba.Rows[0]["team_name"] + "',baotime+='" + eiddba.Rows[0]["lxfs_time"] + "',baocount+='" + eiddba.Rows[0]["zpcount"] + "',serverTime=@serverTime where qyname=@pname";

                                        ExecuteSql(sqlA + ";" + sqlB, SqlParam("@pname", pname), SqlParam("@serverTime", end_time.Text.Trim()));

                                        // The tj and tz flags also set the recommended or picture
                                        // status and add up_time to overtime.
                                        if (eiddba.Rows[0]["tj"].ToString() == "1")
                                        {
                                            ExecuteSql("update Company_Basemeans set famous='知企', overtime+=" + (int)eiddba.Rows[0]["up_time"] + " where pname=@pname;update invite_info set famous='知企' where qyname=@pname", SqlParam("@pname", pname));
                                        }
                                        if (eiddba.Rows[0]["tz"].ToString() == "1")
                                        {
                                            ExecuteSql("update Company_Basemeans set piczp='通过图招', overtime+=" + (int)eiddba.Rows[0]["up_time"] + " where pname=@pname", SqlParam("@pname", pname));
                                        }
                                        JsWindows("身份转换完毕", Session["url"].ToString());
                                    }
                                    else
                                    {
                                        JsWindows("您已经具备该身份", "");
                                    }

                                }
                            }
                            else
                            {
                                JsWindows("点卡不够，不能转换身份，请充值。", Session["url"].ToString());

                            }
                        }
                    }
                    else
                    {
                        JsWindows("企业点数不足，请充值后在进行操作", Session["url"].ToString());
                    }
                }
                else
                {
                    JsWindows("时限不能为空", "");
                }
            }
            else
            {
                JsWindows("付费类型必须选择", "");
            }

        }
        #endregion

        protected void zwCountButton_Click(object sender, EventArgs e)
        {
            // Writes both counts entered on the zwCount panel for the company named by the same
            // "p" value that loaded them.
            string sql = "update Company_Login set baoCount=@baoCount, SMSCount=@SMSCount where qyname=@qyname";
            ExecuteSql(sql, SqlParam("@baoCount", zwCountText.Text.Trim()), SqlParam("@SMSCount", SMSCount.Text.Trim()), SqlParam("@qyname", q("p")));
            JsWindows("修改成功", "Admin_searchCompany.aspx");
        }

    }
}
