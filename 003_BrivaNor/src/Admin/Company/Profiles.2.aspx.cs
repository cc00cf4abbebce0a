using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Data.SqlClient;
using BrivaNor.Code;
using ClassLibrary1;
using ClassLibrary1.PublicSelect;
using ClassLibrary1.strClass;
using System.Collections.Generic;
using BrivaNor.BLL.Company;
using System.Data.Common;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Model.Company.Account;


namespace BrivaNor.Admin.Company
{
    /// <summary>
    /// Profiles 的摘要说明。
    /// </summary>
    public partial class Profiles : Class1
    {
        #region 属性定义
        public string usergold;
        public string qyname;
        public string pname;
        public string _selectOption;
        public string isPast,piczp,famous,baotimetype;
        public int qyGold = 0;
        public int qyCountGold = 0;
        #endregion
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin(); Class1 c1 = new Class1();
        private string session, s_check, Pruview, c_sql;
        public List<dhClass> dh = new List<dhClass>();
        public List<dhClass> dh2 = new List<dhClass>();
        public List<dhClass> yz = new List<dhClass>();
        public List<dhClass> logo = new List<dhClass>();
        public List<dhClass> day = new List<dhClass>();

        protected void Page_Load(object sender, EventArgs e)
        {
            #region 绑定下拉菜单
            AdminLogin();
            dh.Add(new dhClass("", "所有企业"));
            dh.Add(new dhClass("1", "通过审核"));
            dh.Add(new dhClass("2", "未通过审核"));
            dh.Add(new dhClass("7", "免费普通企业"));
            dh.Add(new dhClass("yue", "包月企业"));
            dh.Add(new dhClass("ji", "包季企业"));
            dh.Add(new dhClass("nian", "包年企业"));

            yz.Add(new dhClass("", "不限"));
            yz.Add(new dhClass("0", "未上传营业执照"));
            yz.Add(new dhClass("1", "已上传营业执照"));

            logo.Add(new dhClass("", "不限"));
            logo.Add(new dhClass("0", "未上传Logo"));
            logo.Add(new dhClass("1", "已上传Logo"));

            dh2.Add(new dhClass("", "不限"));
            dh2.Add(new dhClass("6", "知名企业"));
            dh2.Add(new dhClass("3_1", "申请知企"));
            dh2.Add(new dhClass("baodaoqi", "包月/季/年到期"));
            dh2.Add(new dhClass("tjzpdaoqi", "推荐/图招到期"));

            day.Add(new dhClass("", "所有"));
            day.Add(new dhClass("1", "一天内"));
            day.Add(new dhClass("3", "三天内"));
            day.Add(new dhClass("7", "一周内"));
            day.Add(new dhClass("30", "一月内"));
            day.Add(new dhClass("183", "半年内"));
            day.Add(new dhClass("365", "一年内"));
            day.Add(new dhClass("366", "一年外"));
            #endregion
            s_check = Request["checkbox"];
            pname = q("pname");
            Pruview = Request.Cookies["pruviewCookie"]["value"];
            _selectOption = selectOption("select * from [JobTree] where pid=0 and indexshow=1", "不显示", "name", "id");
            session = Request.Cookies["AdminUser"].Values["name"];
            if (CA.Exists_Purview(session, "13"))
            {
                NoPurview();
            }
            else
            {
                if (q("Action") == "Afamous")
                {
                    if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
                    if (q("Sure") == "1")
                    {
                        string fa = ((int)Enums.FamousType.Good).ToString();
                        DbHelper.ExecuteNonQuery(CommandType.Text, "update [Company_Basemeans] set famous=" + fa + ", up_time=getdate(), overtime='" + DateTime.Now.AddDays(30) + "' where pname = @pname;", new SqlParameter("@pname", q("pname") ?? ""));
                        JsWindows("已经设置为知企", Session["url"].ToString());
                    }
                    else
                    {
                        string fa = ((int)Enums.FamousType.Ordinary).ToString();
                        DbHelper.ExecuteNonQuery(CommandType.Text, "update [Company_Basemeans] set famous=" + fa + ", up_time=getdate() where pname = @pname;", new SqlParameter("@pname", q("pname") ?? ""));
                        JsWindows("已经取消知企", Session["url"].ToString());
                    }
                }
                if (q("Action") == "APic")
                {
                    if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
                    if (q("Sure") == "1")
                    {
                        DbHelper.ExecuteNonQuery(CommandType.Text, "update [Company_Basemeans] set piczp=" + (int)Enums.ImageRecruitment.Ok + ", overtime='" + DateTime.Now.AddMonths(1) + "' where pname = @pname", new SqlParameter("@pname", q("pname") ?? ""));
                        JsWindows("已经设置为图招企业", Session["url"].ToString());
                    }
                    else
                    {
                        DbHelper.ExecuteNonQuery(CommandType.Text, "update [Company_Basemeans] set piczp=" + (int)Enums.ImageRecruitment.Reject + " where pname = @pname", new SqlParameter("@pname", q("pname") ?? ""));
                        JsWindows("已经取消图招", Session["url"].ToString());
                    }
                }
                if (q("Action") == "dl")
                {
                    string pn = Server.UrlDecode(q("pn"));
                    Account.Signin(pn);
                    JsWindows("您已经申请代理该企业进行后台管理和操作，请回到主页开始执行动作。", "/company");
                }
                else
                {
                    if (q("Action") == "baotime")
                    {
                        if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
                        DbHelper.ExecuteNonQuery(CommandType.Text, "update Company_Login set baotimetype='普通服务',baotime='0',baocount='3' where qyname=@pname", new SqlParameter("@pname", q("pname") ?? ""));
                        JsWindows("已取消当前企业的状态。", Session["url"].ToString());
                    }
                    if (q("Action") == "isPast")
                    {
                        if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
                        string str_sql = null;
                        DataTable isPast_dt = DbHelper.ExecuteTable(CommandType.Text, "select isPast from Company_Basemeans where pname=@pname", new SqlParameter("@pname", pname ?? ""));
                        DataRow isPast_dr = isPast_dt.Rows[0];
                        isPast = isPast_dr[0].ToString();
                        if (isPast == ((int)Enums.AdminCheck.Pending).ToString())
                            str_sql = "update [Company_Basemeans] set isPast=" + (int)Enums.AdminCheck.Pass + " where pname=@pname;update [Company_Login] set isPast=" + (int)Enums.AdminCheck.Pass + " where qyname=@pname";
                        else
                            str_sql = "update [Company_Basemeans] set isPast=" + (int)Enums.AdminCheck.Pending + " where pname=@pname;update [Company_Login] set isPast=" + (int)Enums.AdminCheck.Pending + " where qyname=@pname";
                        DbHelper.ExecuteNonQuery(CommandType.Text, str_sql, new SqlParameter("@pname", pname ?? ""));
                        JsWindows("审核提交成功", Session["url"].ToString());
                    }
                    if (q("Action") == "F5AllCompany")
                    {
                        try
                        {
                            string sql = "update Company_Login set baotimeType='普通服务', baoTime=1, baoCount=3 where serverTime < getdate();update Company_Basemeans set piczp=" + (int)Enums.ImageRecruitment.Reject + ", famous=" + (int)Enums.FamousType.Ordinary + " where overTime < getdate();update invite_info set hot=" + (int)Enums.JobHot.No + ", Height=" + (int)Enums.JobHeight.UnHeight + " where overtime < getdate()";
                            MysqlExecute(sql);
                            JsWindows("已成功刷新所有过期企业信息状态及职位。", "Profiles.aspx");
                        }
                        catch { JsWindows("出现异常，请联系管理员。", "Profiles.aspx"); }
                    }
                    if (q("Action") == "zwCount")
                    {
                        if (CA.Exists_Purview(session, "14"))
                        {
                            NoPurview(); return;
                        }
                        manage.Visible = false; zwCountPanel.Visible = true;
                        qyname = q("p");
                        if (!IsPostBack)
                        {
                            using (SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select baotimetype, baoCount, SMSCount from Company_Login where qyname=@qyname", new SqlParameter("@qyname", qyname ?? "")))
                            {
                                if (dr.Read())
                                {
                                    pname = dr["baotimetype"].ToString();
                                    zwCountText.Text = dr["baoCount"].ToString();
                                    SMSCount.Text = dr["SMSCount"].ToString();
                                }
                            }
                        }
                    }
                    if (q("Action") == "Del")
                    {
                        if (CA.Exists_Purview(session, "15")) { NoPurview(); return; }
                        BrivaNor.BLL.Company.Company.Delete(q("pn"));
                        Response.Redirect(Session["url"].ToString());
                    }
                    if (q("Action") == "Addgold")
                    {
                        if (CA.Exists_Purview(session, "14"))
                        {
                            NoPurview();
                        }
                        else
                        {
                            string copyr = HHLimit.Command.s_copyright();
                            if (!string.IsNullOrEmpty(copyr) && !copyr.Contains("未"))
                            {
                                AddGold_Button.Enabled = true;
                            }
                            qyCountGold = (int)DbHelper.ExecuteScalar(CommandType.Text, "select isnull((select sum(amount) from qygoldmanage where qyname=@qyname and isaddmoney=1),0)", new SqlParameter("@qyname", pname ?? ""));
                            string strSql = "select top 100 a.*, c.qyname AS companyname from qygoldmanage a left join Company_Basemeans c on (a.qyname=c.pname) where a.qyname=@qyname order by a.id desc";
                            DataTable addgold_dt = DbHelper.ExecuteTable(CommandType.Text, strSql, new SqlParameter("@qyname", pname ?? ""));
                            addgoldList.DataSource = addgold_dt.DefaultView;
                            addgoldList.DataBind();
                            manage.Visible = false; Addgold.Visible = true;
                            l_remain_amount.Text = Money.GetRemainAmount(pname).ToString();
                            l_company_name.Text = Account.GetCompanyNameByUsername(pname);
                        }
                    }
                    else if (q("Action") == "EditPwd")
                    {
                        if (CA.Exists_Purview(session, "14"))
                        {
                            NoPurview();
                        }
                        else
                        {
                            manage.Visible = false;
                            SqlDataReader drEditPwd = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select * from Company_Basemeans where pname=@pname", new SqlParameter("@pname", q("pname") ?? ""));
                            if (drEditPwd.Read()) { Label1.Text = drEditPwd["pname"].ToString(); Label2.Text = drEditPwd["qyname"].ToString(); Label3.Text = drEditPwd["qytype"].ToString(); Label4.Text = drEditPwd["qydizhi"].ToString(); }
                            drEditPwd.Close(); drEditPwd.Dispose();
                            EditPwd.Visible = true;
                        }
                    }
                    else if (q("Action") == "EditMessage")
                    {
                        if (CA.Exists_Purview(session, "14"))
                        {
                            NoPurview();
                        }
                        else
                        {
                            manage.Visible = false;
                            int id = Convert.ToInt32(q("id"));
                            MyListDDLTree(0, "FromTree", DropDownList3);
                            if (!IsPostBack)
                            {
                                DropDownList2.DataSource = MyDataSet("select * from [TradeTree]", "TradeTable").Tables[0].DefaultView;
                                DropDownList2.DataTextField = "name"; DropDownList2.DataValueField = "name";
                                DropDownList2.DataBind();
                                SqlDataReader drEdit = MyDataReader("select * from [Company_Basemeans] where id=" + id + "");
                                if (drEdit.Read())
                                {
                                    ddl_color.SelectedValue = drEdit["color"].ToString();
                                    TextBox3.Text = drEdit["qyname"].ToString();
                                    TextBox4.Text = drEdit["qyname_en"].ToString();
                                    TextBox5.Text = drEdit["yyzz"].ToString();
                                    DropDownList1.SelectedValue = drEdit["qytype"].ToString();
                                    DropDownList2.SelectedValue = drEdit["qyhy"].ToString();
                                    DropDownList3.SelectedValue = drEdit["qyfromid"].ToString();
                                    TextBox6.Text = drEdit["qymoney"].ToString();
                                    TextBox7.Text = drEdit["qyfrdb"].ToString();
                                    RadioButtonList1.SelectedValue = drEdit["qyrycount"].ToString();
                                    TextBox8.Text = drEdit["qycltime"].ToString();
                                    TextBox9.Text = drEdit["qyjj"].ToString();
                                    TextBox10.Text = drEdit["qylxbm"].ToString();
                                    TextBox11.Text = drEdit["qylxr"].ToString();
                                    TextBox12.Text = drEdit["qylxrzw"].ToString();
                                    TextBox13.Text = drEdit["qylxmobile"].ToString();
                                    TextBox14.Text = drEdit["qyqq"].ToString();
                                    TextBox15.Text = drEdit["qyemail"].ToString();
                                    TextBox16.Text = drEdit["qycz"].ToString();
                                    TextBox17.Text = drEdit["qydizhi"].ToString();
                                    TextBox18.Text = drEdit["qyhttp"].ToString();
                                }
                                drEdit.Close(); drEdit.Dispose();
                            }
                            EditMessage.Visible = true;
                        }
                    }
                    else
                    {
                        #region News
                        int PageSize = 30, pageCount = 0, AllResults = 0, PageIndex = Convert.ToInt32(Request.QueryString["Page"]);
                        switch (q("type"))
                        { case "1": c_sql = "t1.isPast=" + (int)Enums.AdminCheck.Pass + " "; break; case "2": c_sql = "t1.isPast=" + (int)Enums.AdminCheck.Pending + " "; break; case "7": c_sql = "famous = " + (int)Enums.FamousType.Ordinary + " "; break; case "yue": c_sql = "t2.baotimetype like '%包月%'"; break; case "ji": c_sql = "t2.baotimetype like '%包季%'"; break; case "nian": c_sql = "t2.baotimetype like '%包年%'"; break; default: c_sql = "pname <> ''"; break; }
                        switch (q("zt"))
                        { case "3": c_sql = c_sql + " and t1.piczp = " + (int)Enums.ImageRecruitment.UnderRevision + " "; break; case "3_1": c_sql = c_sql + " and t1.famous = " + (int)Enums.FamousType.GoodListed + " "; break; case "baodaoqi": c_sql = c_sql + " and t2.serverTime < getdate()"; break; case "tjzpdaoqi": c_sql = c_sql + " and t1.overtime < getdate()"; break; case "5": c_sql = c_sql + " and piczp = " + (int)Enums.ImageRecruitment.Ok + " and overtime > getdate()"; break; case "6": c_sql = c_sql + " and famous = " + (int)Enums.FamousType.Good + " and overtime > getdate()"; break; default: c_sql = c_sql + ""; break; }
                        if (Pruview != "-1") { c_sql = c_sql + " and qyfromID in (" + PurviewIdList(Pruview) + ")"; }
                        string ServerTimeName = q("zt") == "tjzpdaoqi" ? "overtime" : "serverTime";
                        switch (q("day"))
                        {
                            case "1": c_sql = c_sql + " and datediff(day," + ServerTimeName + ",getdate()) <= 1"; break;
                            case "3": c_sql = c_sql + " and datediff(day," + ServerTimeName + ",getdate()) <= 3"; break;
                            case "7": c_sql = c_sql + " and datediff(day," + ServerTimeName + ",getdate()) <= 7"; break;
                            case "30": c_sql = c_sql + " and datediff(day," + ServerTimeName + ",getdate()) <= 30"; break;
                            case "183": c_sql = c_sql + " and datediff(day," + ServerTimeName + ",getdate()) <= 183"; break;
                            case "365": c_sql = c_sql + " and datediff(day," + ServerTimeName + ",getdate()) <= 365"; break;
                            case "366": c_sql = c_sql + " and datediff(day," + ServerTimeName + ",getdate()) > 365"; break;
                            default: c_sql = c_sql + ""; break;
                        }
                        switch (q("zz"))
                        {
                            case "0": c_sql = c_sql + " and (yyzz is null or yyzz = '')"; break;
                            case "1": c_sql = c_sql + " and (yyzz is not null and yyzz != '')"; break;
                            default: c_sql = c_sql + ""; break;
                        }
                        switch (q("logo"))
                        {
                            case "0": c_sql = c_sql + " and (qyimg is null or qyimg = '')"; break;
                            case "1": c_sql = c_sql + " and (qyimg is not null and qyimg !='' and qyimg != 'nologo.gif')"; break;
                            default: c_sql = c_sql + ""; break;
                        }
                        DataTable hoho = Paginator
                        .MyExecutePage("*", "Company_Basemeans as t1 LEFT JOIN Company_Login as t2 on(t1.pname = t2.qyname)"
                        , c_sql, "t1.id", "t1.id desc", PageIndex, PageSize
                        , out AllResults, out pageCount);
                        RP1.DataSource = hoho.DefaultView;
                        RP1.DataBind();
                        paging.InnerHtml = Paginator.wzPagination(PageIndex, pageCount, AllResults);
                        Session["url"] = Request.Url.ToString();
                        #endregion

                        #region TeamRegion
                        if (q("Action") == "Team")
                        {
                            if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
                            Team_Panel.Visible = true; manage.Visible = false;
                            start_time.Text = DateTime.Now.ToString("yyyy-MM-dd");

                            DataRow team_dr = DbHelper.ExecuteTable(CommandType.Text, "select t1.pname, t1.qyname, t1.piczp, t1.famous, t2.baotimetype, t2.serverTime from Company_Basemeans t1 right join Company_Login t2 on (t1.pname = t2.qyname) where pname=@pname", new SqlParameter("@pname", q("pname") ?? "")).Rows[0];
                            pname = team_dr["pname"].ToString();
                            qyname = team_dr["qyname"].ToString();
                            piczp = EnumHelper.GetEnumDescription((Enums.ImageRecruitment)Convert.ToInt32(team_dr["piczp"]));
                            famous = EnumHelper.GetEnumDescription((Enums.FamousType)Convert.ToInt32(team_dr["famous"]));
                            baotimetype = team_dr["baotimetype"].ToString();
                            qyGold = Money.GetRemainAmount(pname);
                            if (!IsPostBack)
                            {
                                end_time.Text = team_dr["serverTime"].ToString().Split(' ')[0];
                                DataTable dt = MyDataSet("select * from team order by id asc", "Team").Tables[0];
                                if (dt.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dt.Rows.Count; i++)
                                    {
                                        Team_DDL.Items.Add(new ListItem(dt.Rows[i]["team_name"].ToString() + "-" + dt.Rows[i]["team_famous"].ToString() + "] 所需费用为：<span class='style4'>" + dt.Rows[i]["up_money"].ToString() + "</span>", dt.Rows[i]["id"].ToString()));
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
        }
        private static string PurviewIdList(string value)
        {
            List<string> ids = new List<string>();
            foreach (string part in (value ?? "").Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id)) ids.Add(id.ToString());
            }
            return ids.Count > 0 ? string.Join(",", ids.ToArray()) : "NULL";
        }
        public string yyzz()
        {
            string s = this.Eval("yyzz").ToString();
            if (string.IsNullOrEmpty(s))
            {
                return "<img src=\"../images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传营业执照\" />";
            }
            else
            {
                return "<a href=\"" + BrivaNor.BLL.Company.FileManage.ShowBusinessLicense(this.Eval("yyzz").ToString()) + "\" target=_blank><img border=0 src=\"../images/img.gif\" width=\"13\" height=\"13\" title=\"已上传营业执照\" /></a>";
            }
        }
        public string qyimgLogo()
        {
            string s = this.Eval("qyimg").ToString();
            if (string.IsNullOrEmpty(s) || s == "nologo.gif")
            {
                return "<img src=\"../images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传企业图招Logo\" />";
            }
            else
            {
                return "<a href=\"" + BrivaNor.BLL.Company.FileManage.ShowLogo(this.Eval("qyimg").ToString()) + "\" target=_blank><img border=0 src=\"../images/img.gif\" width=\"13\" height=\"13\" title=\"已上传企业图招Logo\" /></a>";
            }
        }
        public string bao_guoqi()
        {
            try
            {
                DateTime time;
                time = DateTime.Parse(this.Eval("serverTime").ToString());

                if (time < System.DateTime.Now)
                {
                    return "<span style='color:red; font-size:14px;'>" + time.ToShortDateString() + "</span>";
                }
                else
                {
                    return "<span style='color:#5EBB00; font-size:14px;'>" + time.ToShortDateString() + "</span>";
                }
            }
            catch
            {
                return "<span style='color:red; font-size:14px;'>ServerTime异常</span>";
            }
        }
        #region
        public string tjtz_guoqi()
        {
            try
            {
                string str = this.Eval("overtime").ToString();
                if (!string.IsNullOrEmpty(str))
                {
                    DateTime time;
                    time = DateTime.Parse(str);

                    if (time < System.DateTime.Now)
                    {
                        return "<span style='color:red; font-size:14px;'>" + time.ToShortDateString() + "</span>";
                    }
                    else
                    {
                        return "<span style='color:#5EBB00; font-size:14px;'>" + time.ToShortDateString() + "</span>";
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
        #endregion

        public string RP1_qyqq()
        {
            string qyqq = this.Eval("qyqq").ToString();
            if (string.IsNullOrEmpty(qyqq) || qyqq.Length < 5)
            {
                return "<span style='color:#3596E3;'>未填写QQ。</span>";
            }
            else
            {
                return @"<a target='blank' href='tencent://message/?uin=" + qyqq + "&Site=" + Application["PageTitle"] + "&Menu=yes'><img border='0' src='http://wpa.qq.com/pa?p=1:" + qyqq + ":9'></a>";
            }
        }
        protected void AddGold_Button_Click(object sender, EventArgs e)
        {
            string thisUsername = "【人工充值】" + MyFormatstr(goldshow.Text);
            Money.AddCheckOutRecord(pname, Convert.ToInt32(addgolddl.Text.Trim()), thisUsername);
            JsWindows("充值成功", Session["url"].ToString());
        }
        protected void Back_Button_Click(object sender, EventArgs e)
        {
            Response.Redirect("Profiles.aspx", true);
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            string pname = Label1.Text.Trim();
            string pwd = TextBox2.Text.Trim();
            Account.ChangePassword(pname, pwd);
            JsWindows("修改成功", Session["url"].ToString());
        }
        protected void searchButton_Click(object sender, EventArgs e)
        {
            Response.Redirect("CompanySearch.aspx?search=" + Server.UrlEncode(MyFormatstr(searchText.Text)) + "", true);
        }
        protected void EditMessageButton_Click(object sender, EventArgs e)
        {
            int editid = Convert.ToInt32(q("id"));
            string qyname = MyFormatstr(TextBox3.Text);
            string color = ddl_color.SelectedValue;
            string qytype = DropDownList1.SelectedValue;
            string qyhy = DropDownList2.SelectedValue;
            string qyfromName = DropDownList3.SelectedItem.Text.Trim();
            string qyfromID = DropDownList3.SelectedValue;
            string qyname_en = MyFormatstr(TextBox4.Text);
            string yyzz = MyFormatstr(TextBox5.Text);
            string qyrycount = RadioButtonList1.SelectedValue;
            string qymoney = MyFormatstr(TextBox6.Text);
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
            string strSql = "update Company_Basemeans set "
                + "qyname='" + qyname + "',qyname_en='" + qyname_en + "',yyzz='" + yyzz + "',qytype='" + qytype + "',qyhy='" + qyhy + "',"
                + "qyfrom='" + qyfromName + "',qyfromid='" + qyfromID + "',qymoney='" + qymoney + "',qyfrdb='" + qyfrdb + "',"
                + "qyrycount='" + qyrycount + "',qycltime='" + qycltime + "',qyjj='" + qyjj + "',qylxbm='" + qylxbm + "',qylxr='" + qylxr + "',"
                + "qylxrzw='" + qylxrzw + "',qylxmobile='" + qylxmobile + "',qyqq='" + qyqq + "',qyemail='" + qyemail + "',qycz='" + qycz + "',"
                + "qydizhi='" + qydizhi + "',qyhttp='" + qyhttp + "',color='" + color + "' where id=" + editid + "";
            MysqlExecute(strSql);
            JsWindows("个人基本资料修改成功！", Session["url"].ToString());
        }
        protected void Team_DDL_SelectedIndexChanged(object sender, EventArgs e)
        {
            int up_time;
            string team_up_time = "select up_time from team where id=@id";
            DataRow dr = DbHelper.ExecuteTable(CommandType.Text, team_up_time, new SqlParameter("@id", Team_DDL.SelectedValue)).Rows[0];
            up_time = int.Parse(dr["up_time"].ToString());
            end_time.Text = DateTime.Parse(start_time.Text).AddDays(int.Parse(dr["up_time"].ToString())).ToString("yyyy-MM-dd");
        }
        protected void Team_Button_Click(object sender, EventArgs e)
        {
            if (Team_DDL.SelectedIndex > 0)
            {
                if (start_time.Text != "" && end_time.Text != "")
                {
                    if (ExistsGold() < 0)
                    {
                        JsWindows("企业点数不足，请充值后在进行操作", Session["url"].ToString());
                    }
                    else
                    {
                        string[] ss = Team_DDL.SelectedItem.Text.Split('-');

                        #region 如果是图招类型
                        if (ss[1].Contains("图招"))
                        {
                            int piczp = 0;
                            if (ss[1] == "未通过图招") { piczp = (int)Enums.ImageRecruitment.Reject; } else if (ss[1] == "通过图招") { piczp = (int)Enums.ImageRecruitment.Ok; } else { piczp = (int)Enums.ImageRecruitment.Reject; }
                            int famous = 0;
                            if (ss[0] == "普通") { famous = (int)Enums.FamousType.Ordinary; } else if (ss[0] == "知企") { famous = (int)Enums.FamousType.Good; } else { famous = (int)Enums.FamousType.Ordinary; }
                            string sql = "update Company_Basemeans set piczp=" + piczp + ",famous=" + famous + ", up_time=getdate(), overtime=@overtime where pname=@pname;";
                            DbHelper.ExecuteNonQuery(CommandType.Text, sql, new SqlParameter("@overtime", end_time.Text.Trim()), new SqlParameter("@pname", pname ?? ""));
                            string thisSql = "select * from [team] where id=@id";
                            SqlParameter pid = new SqlParameter("@id", Team_DDL.SelectedValue);
                            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, thisSql, pid);
                            int up_money = (int)dt.Rows[0]["up_money"];
                            string retMessage = "";
                            Money.AddCostRecord(pname, up_money, "身份修改为" + ss[0] + " " + ss[1], out retMessage);
                            JsWindows(qyname + " 已经成功升级为高级企业 类型为： " + ss[0] + " " + ss[1], Session["url"].ToString());
                            return;
                        }
                            #endregion
                        else
                        {
                            #region 非图招付款
                            string thisSql = "select * from [team] where id=@id";
                            SqlParameter pid = new SqlParameter("@id", Team_DDL.SelectedValue);
                            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, thisSql, pid);
                            string sql1 = "select baotimetype from Company_Login where qyname=@qyname";
                            SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, sql1, new SqlParameter("@qyname", pname ?? ""));
                            if (dr.Read())
                            {
                                if (dr[0].ToString() == (string)dt.Rows[0]["team_pic"])
                                {
                                    JsWindows("您已经具备该身份", Session["url"].ToString());
                                    return;
                                }
                                else
                                {
                                    int up_money = (int)dt.Rows[0]["up_money"];
                                    string mark = "【转换身份服务】" + dt.Rows[0]["team_name"];
                                    string error;
                                    if (Money.AddCostRecord(pname, up_money, mark, out error) == true)
                                    {
                                        DataRow drZH = Account.GetAccountDetails(pname).Rows[0];
                                        int zpcount = Convert.ToInt32(dt.Rows[0]["zpcount"]);
                                        int up_time = Convert.ToInt32(dt.Rows[0]["up_time"]);
                                        int lxfs_time = Convert.ToInt32(drZH["lxfs_time"]) + Convert.ToInt32(dt.Rows[0]["lxfs_time"]);
                                        string sql = "update Company_Login set baotimetype=@baotimetype,baotime=" + up_time + ",baocount=" + zpcount + ",lxfs_time=" + lxfs_time + ",serverTime=@serverTime where qyname=@qyname";
                                        DbHelper.ExecuteNonQuery(CommandType.Text, sql, new SqlParameter("@baotimetype", dt.Rows[0]["team_name"].ToString()), new SqlParameter("@serverTime", end_time.Text.Trim()), new SqlParameter("@qyname", pname ?? ""));

                                        if (dt.Rows[0]["tj"].ToString() == "1")
                                        {
                                            DbHelper.ExecuteNonQuery(CommandType.Text, "update Company_Basemeans set famous=" + (int)Enums.FamousType.Good + ", overtime='" + DateTime.Now.AddDays((int)dt.Rows[0]["up_time"]) + "' where pname=@pname", new SqlParameter("@pname", pname ?? ""));
                                        }
                                        if (dt.Rows[0]["tz"].ToString() == "1")
                                        {
                                            DbHelper.ExecuteNonQuery(CommandType.Text, "update Company_Basemeans set piczp=" + (int)Enums.ImageRecruitment.Ok + ", overtime='" + DateTime.Now.AddDays((int)dt.Rows[0]["up_time"]) + "' where pname=@pname", new SqlParameter("@pname", pname ?? ""));
                                        }
                                        JsWindows("身份转换完毕", Session["url"].ToString());

                                    }
                                    else
                                    {
                                        JsWindows(error, Session["url"].ToString());
                                    }
                                }

                            }
                            #endregion
                        }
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
        protected int ExistsGold()
        {
            int totalgold = Money.GetRemainAmount(pname);
            string boatimeType = Team_DDL.SelectedValue;
            string fs_sql = "select up_money from [Team] where id=@id";
            DataRow dr = DbHelper.ExecuteTable(CommandType.Text, fs_sql, new SqlParameter("@id", boatimeType)).Rows[0];
            int remain_amount = int.Parse(dr["up_money"].ToString());
            int xiaofeigold = totalgold - remain_amount;
            if (xiaofeigold >= 0)
            {
                return xiaofeigold;
            }
            else
                return -1;
        }
        protected void isPast_Yes_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
            string[] idArr = s_check.Split(',');
            for (int i = 0; i < idArr.Length; i++)
            {
                DataRow dr = DbHelper.ExecuteTable(CommandType.Text, "select pname from Company_Basemeans where id=@id", new SqlParameter("@id", idArr[i])).Rows[0];
                string name = dr[0].ToString();
                string sqlAdvert = "update [Company_Basemeans] set isPast=" + (int)Enums.AdminCheck.Pass + " where pname in (@name);update [Company_Login] set isPast=" + (int)Enums.AdminCheck.Pass + " where qyname=@name";
                DbHelper.ExecuteNonQuery(CommandType.Text, sqlAdvert, new SqlParameter("@name", name));
            }
            JsWindows("修改成功", Session["url"].ToString());
        }
        protected void isPast_No_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "16_0")) { NoPurview(); return; }
            string[] idArr = s_check.Split(',');
            if (idArr.Length < 1)
            {
                JsWindows("什么都不选，点我干嘛？", Session["url"].ToString());
            }
            for (int i = 0; i < idArr.Length; i++)
            {
                DataRow dr = DbHelper.ExecuteTable(CommandType.Text, "select pname from Company_Basemeans where id=@id", new SqlParameter("@id", idArr[i])).Rows[0];
                string name = dr[0].ToString();
                string sqlAdvert = "update [Company_Basemeans] set isPast=" + (int)Enums.AdminCheck.Pending + " where pname in (@name); update [Company_Login] set isPast=" + (int)Enums.AdminCheck.Pending + " where qyname=@name";
                DbHelper.ExecuteNonQuery(CommandType.Text, sqlAdvert, new SqlParameter("@name", name));
            }
            JsWindows("修改成功", Session["url"].ToString());
        }
        protected void del_Button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "15")) { NoPurview(); return; }
            List<string> idNames = new List<string>();
            List<SqlParameter> idParams = new List<SqlParameter>();
            foreach (string part in (s_check ?? "").Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    string paramName = "@id" + idParams.Count;
                    idNames.Add(paramName);
                    idParams.Add(new SqlParameter(paramName, id));
                }
            }
            if (idParams.Count > 0)
            {
                DbHelper.ExecuteNonQuery(CommandType.Text, "delete from [Company_Basemeans] where id in (" + string.Join(",", idNames.ToArray()) + ")", idParams.ToArray());
            }
            JsWindows("修改成功", "Profiles.aspx");
        }
        protected void zwCountButton_Click(object sender, EventArgs e)
        {
            string strSql = "update Company_Login set baoCount=@baoCount, SMSCount=@SMSCount where qyname=@qyname";
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, new SqlParameter("@baoCount", zwCountText.Text.Trim()), new SqlParameter("@SMSCount", SMSCount.Text.Trim()), new SqlParameter("@qyname", q("p") ?? ""));
            JsWindows("修改成功", "profiles.aspx");
        }
    }
}
