/*
 * Shows one job post with its company profile and, when allowed, the company's contact details.
 * Page_Load sets pname from FormatStr over q("pn") and postid from q("id"), redirecting home when
 * either is unusable. BindPostDetails then loads the post and BindCompanyDetails the company, its
 * posts and ten random posts; each ends the response with an alert when its row is missing. Only
 * first requests run Operate, which raises view counters.
 */
using System;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.GuestBook;
using BrivaNor.Code;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.BLL.Person;
using BrivaNor.BLL;
using BrivaNor.Model.Company.Account;

using BrivaNor.ascx;

namespace BrivaNor.CompanyHome
{
    public partial class Post : Class1
    {
        /// <summary>
        /// Page_Load sets pname and postid and computes _option. BindPostDetails fills post_name.
        /// BindCompanyDetails fills company_name, company_logo, Bztx and Contact.
        /// </summary>
        public string company_name = "";
        public string post_name = "";
        public string pname = "";
        public int postid = 0; public string company_logo = "";
        public string Contact = "";
        public string Bztx = "";
        public string _option = "";

        protected BrivaNor.UC.Common.Nav Nav1;
        protected System.Web.UI.WebControls.Image Image_VIP;
        protected System.Web.UI.WebControls.Image Image_Pass;
        protected System.Web.UI.WebControls.Label Label_Industry;
        protected System.Web.UI.WebControls.Label Label_Workernum;
        protected System.Web.UI.WebControls.Label Label_Type;
        protected System.Web.UI.WebControls.Label Label_CreateDate;
        protected System.Web.UI.WebControls.Label Label1_post_num;
        protected System.Web.UI.WebControls.Repeater Repeater_jobs;
        protected System.Web.UI.WebControls.Repeater Repeater_Post_Details;
        protected System.Web.UI.WebControls.TextBox t_GuestBook_Message;
        protected System.Web.UI.WebControls.ImageButton btn_write_notebook;
        protected System.Web.UI.WebControls.Repeater RandomPost;

        /// <summary>
        /// Order matters: pname and postid must be set before either Bind method runs, because both
        /// filter their queries by them. BindPostDetails runs first, so a missing post ends the
        /// response before any company data is read.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // An empty result sends the browser home; Redirect with true ends the request, so
            // nothing below runs.
            pname = StrEncode.FormatStr(q("pn"));
            if (string.IsNullOrEmpty(pname))
            {
                Response.Redirect("~/", true);
            }
            // Any failure to convert q("id") to an int, such as "12a", redirects home instead of
            // reaching the queries.
            try
            {
                postid = Convert.ToInt32(q("id"));
            }
            catch (Exception)
            {
                Response.Redirect("~/", true);
            }
            BindPostDetails();
            BindCompanyDetails();
            // Operate runs only on the first request, so postbacks from the message button do not
            // raise the view counters again.
            if (!IsPostBack)
            {
                Operate(pname);
            }
            _option = new WillJob().selectOption(Account.GetCurrentUserUsername());
        }


        /// <summary>
        /// Records a view by adding one to the company's qylookcount and to the post's lookcount.
        /// When the visitor came from a path containing sendypapp_manage.aspx and a user name is
        /// present, it also sets isPast to 1 on that user's Person_YPmanage rows sent by companies.
        /// </summary>
        private void Operate(string pname) {
            DbHelper.ExecuteScalar(System.Data.CommandType.Text, "update [Company_Basemeans] set qylookcount=qylookcount+1 where pname=@pname", new System.Data.Common.DbParameter[] { new SqlParameter("@pname", pname) });
            string from = "";
            if (Request.UrlReferrer != null) {
                from = Request.UrlReferrer.AbsolutePath;
            }
            string us = Account.GetCurrentUserUsername();
            if (from.Contains("sendypapp_manage.aspx") && us != "") {
                DbHelper.ExecuteScalar(System.Data.CommandType.Text, "update Person_YPmanage set isPast=1 where whosend='Company' and PersonSessName=@us", new System.Data.Common.DbParameter[] { new SqlParameter("@us", us) });
            }
            // postid is already an int from Page_Load, so the appended text is its decimal form.
            // This update runs through MysqlExecute rather than DbHelper.
            MysqlExecute("update [invite_info] set lookcount=lookcount+1 where id=" + postid);
        }

        /// <summary>
        /// Runs a parameterized text query and copies every row into a new DataTable. The using
        /// block disposes the reader after Load consumes it, so callers get a detached table and
        /// hold no open reader.
        /// </summary>
        private DataTable QueryTable(string sql, params System.Data.Common.DbParameter[] parameters)
        {
            DataTable table = new DataTable();
            using (SqlDataReader dr = DbHelper.ExecuteReader(System.Data.CommandType.Text, sql, parameters))
            {
                table.Load(dr);
            }
            return table;
        }

        /// <summary>
        /// Loads the company row for pname with its skin, size, type and trade names joined in, and
        /// applies the missing-row and review checks. It then fills the header labels and badges,
        /// decides whether contact details are shown, and binds this company's posts and ten random
        /// posts.
        /// </summary>
        private void BindCompanyDetails()
        {
            string sql = "select a.*, b.Company_Skin_ID,b.Title as SkinName,b.TemplateFloder,"
                      + "cs.name as CompanySizeTypeName,"//企业规模
                      + "tt.name as TradeName,"//企业行业
                      + "ct.name as CompanyTypeName ";
            sql += "\r\n from Company_Basemeans a "
                + "\r\n left join Company_Skin b on a.Company_Skin_ID=b.Company_Skin_ID "
                + "\r\n left join CompanySizeType cs on cs.id=a.CompanySizeTypeID "
                + "\r\n left join CompanyType ct on ct.id=a.CompanyTypeID "
                + "\r\n left join TradeTree tt on tt.id=a.tradeid ";
            sql += "\r\n where pname=@pname";
            DataTable table = QueryTable(sql, new SqlParameter("@pname", pname));
            if (table.Rows.Count == 0){
                Response.Clear();
                JsWindows("该企业未填写任何资料", "/");
                Response.End();
                return;
            }
            DataRow row = table.Rows[0];
            // When the application setting isPastShow is 不显示, a company whose isPast is not 已审核 is
            // blocked with an alert; Response.End stops the request even though no return follows.
            // With any other setting, unreviewed companies are still shown.
            if (Application["isPastShow"].ToString() == "不显示" && (BrivaNor.Model.Company.Account.Enums.IsPastStatus)Convert.ToInt32(row["isPast"]) != BrivaNor.Model.Company.Account.Enums.IsPastStatus.已审核){
                Response.Clear();
                JsWindows("该企业未通过审核，职位信息暂不可查看，请等待管理员进行审核。", "/");
                Response.End();
            }            
            

            company_name = row["qyname"].ToString();
            Bztx = BrivaNor.Code.Company_Class.Bztx(pname);
            company_logo = string.IsNullOrEmpty(row["qyimg"].ToString()) ? "nologo.gif" : row["qyimg"].ToString();
            // famous equal to 2 is the only value that shows the VIP badge; any other value hides
            // it.
            if (Convert.ToInt32(row["famous"]) == 2) {
                Image_VIP.Visible = true;
                Image_VIP.ImageUrl = "/CompanyHome/Content/images/vip_view.gif";
                Image_VIP.ToolTip = "VIP会员";
            }else{
                Image_VIP.Visible = false;
            }
            if ((BrivaNor.Model.Company.Account.Enums.IsPastStatus)Convert.ToInt32(row["isPast"]) == BrivaNor.Model.Company.Account.Enums.IsPastStatus.已审核)
            {
                Image_Pass.Visible = true;
                Image_Pass.ImageUrl = "/CompanyHome/Content/images/qyrz_pic1.gif";
                Image_Pass.ToolTip = company_name + "是通过认证的企业";
            }else{
                Image_Pass.Visible = true;
                Image_Pass.ImageUrl = "/CompanyHome/Content/images/qyrz_pic2.gif";
                Image_Pass.ToolTip = company_name + "是未通过认证的企业";
            }
            Label_Industry.Text = row["TradeName"].ToString();
            Label_Workernum.Text = row["CompanySizeTypeName"].ToString();
            Label_Type.Text = row["CompanyTypeName"].ToString();
            Label_CreateDate.Text = Convert.ToDateTime(row["qycltime"]).ToString("yyyy-MM-dd");

            // show starts false and each check below can only turn it on, so any one of them is
            // enough. The checks are: the Showlxfs service test, an administrator, a person with a
            // complete profile and a WillJob row, or the company viewing its own page.
            bool show = false;
            string mapscript = "";
            // The service test needs Showlxfs to be "1" and a Company_Login row for pname. That
            // row needs baotimetype other than 普通服务, piczp 2 or famous 2, and also isPast 1. For
            // example, 普通服务 with piczp 2 and isPast 1 passes, while the same row with isPast 0
            // fails.
            if (Application["Showlxfs"].ToString() == "1")
            {
                using (SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(System.Data.CommandType.Text, "select t1.ispast, baotimetype, piczp, famous from Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t1.qyname=@pname", new System.Data.Common.DbParameter[] { new SqlParameter("@pname", pname) }))
                {
                    if (dr.Read())
                    {
                        if (dr["baotimetype"].ToString() != "普通服务" || Convert.ToInt32(dr["piczp"]) == 2 || Convert.ToInt32(dr["famous"]) == 2)
                        {
                            if (Convert.ToInt32(dr["isPast"]) == 1)
                            {
                                show = true;
                            }
                        }
                    }
                }
            }

            if (BrivaNor.BLL.Admin.Account.IsAdmin()) {//判断是否是管理员若是则显示
                show = true;
            }

            // A personal user counts only when NeedFinishPersonDetails returns false and WillJob
            // holds at least one row under the formatted user name.
            string per_Username = Account.GetCurrentUserUsername(); ;
            if (!string.IsNullOrEmpty(per_Username)){
                if (!Profile.NeedFinishPersonDetails(per_Username)){
                    string usernamevalue = StrEncode.FormatStr(per_Username);
                    if ((int)DbHelper.ExecuteScalar(System.Data.CommandType.Text, "select count(id) from WillJob where pname=@pname", new System.Data.Common.DbParameter[] { new SqlParameter("@pname", usernamevalue) }) > 0){
                        show = true;
                    }
                }
            }
            /*公司用户*/
            if (!string.IsNullOrEmpty(BrivaNor.BLL.Company.Account.GetCurrentUserUsername())){
                // The logged-in company's name, after FormatStr, must equal the qyname stored in
                // Company_Login for pname; another company's login leaves show unchanged. This
                // reader is closed by the explicit Close call.
                string usernamevalue = StrEncode.FormatStr(BrivaNor.BLL.Company.Account.GetCurrentUserUsername());
                 SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(System.Data.CommandType.Text, "select qyname from Company_Login where qyname = @pname", new System.Data.Common.DbParameter[] { new SqlParameter("@pname", pname) });
                    if (dr.Read()){
                        if (usernamevalue == dr["qyname"].ToString()){
                            show = true;
                        }
                    }
                    dr.Close();
            }

            // Text fields are HTML-encoded. Landline, mobile and email values go base64-encoded to
            // ShowPhone.aspx and render as images rather than text.
            if (show){
                Contact = "<ul>";
                Contact += "<li><span>联 系 人</span>：" + System.Web.HttpUtility.HtmlEncode(row["qylxr"] is DBNull ? "" : row["qylxr"].ToString()) + "</li>";

                // ShoworDisable is a comma list read by position: the first entry must be s_lxdh
                // to show the mobile, and the second must be s_email to show the email.
                // "s_lxdh,s_email" shows both, ",s_email" shows only the email, and "s_lxdh" shows
                // only the mobile, because Split yields one entry.
                string lxs = row["ShoworDisable"].ToString();
                string phoneShow= "";
                if (lxs.Split(',')[0] == "s_lxdh")
                {
                    phoneShow = "<img src=\"/ascx/ShowPhone.aspx?value=" + ShowPhone.EncodingToBase64(row["qylxmobile"] is DBNull ? "" : row["qylxmobile"].ToString()) + "\" align=\"absbottom\" />";
                }else{
                    phoneShow = "该企业设置不公开该项";
                }
                
                Contact += "<li><span>固　　话</span>：<img src=\"/ascx/ShowPhone.aspx?value=" + ShowPhone.EncodingToBase64(row["qycz"] is DBNull ? "" : row["qycz"].ToString()) + "\" align=\"absbottom\" /></li>";
                Contact += "<li><span>手　　机</span>：" + phoneShow + "</li>";
                string email = "";
                if (lxs.Split(',').Length > 1 && lxs.Split(',')[1] == "s_email")
                {
                    email = "<img src=\"/ascx/ShowPhone.aspx?value=" + ShowPhone.EncodingToBase64(row["qyemail"] is DBNull ? "" : row["qyemail"].ToString()) + "\" align=\"absbottom\" />";
                }
                else
                {
                    email = "该企业设置不公开该项";
                }

                Contact += "<li><span>公司邮箱</span>：" + email + "</li>";
                Contact += "<li><span>公司网页</span>：" + System.Web.HttpUtility.HtmlEncode(row["qyhttp"] is DBNull ? "" : row["qyhttp"].ToString()) + "</li>";
                Contact += "<li><span>公司地址</span>：" + System.Web.HttpUtility.HtmlEncode(row["qydizhi"] is DBNull ? "" : row["qydizhi"].ToString()) + "</li>";
                Contact += "</ul>";
                // The map block is built only when mapKey is non-empty and is appended to Contact,
                // so it never appears when show is false.
                string xy = row["mapKey"] is DBNull ? "" : row["mapKey"].ToString();
                if (!string.IsNullOrEmpty(xy))
                {
                    string qyjj = row["qyjj"] is DBNull ? "" : row["qyjj"].ToString();
                    mapscript = "<div style=\"height:450px;width:670px;border:1px solid gray\" id=\"baidu_container\"></div>";
                    mapscript += "\r\n<script type=\"text/javascript\">";
                    mapscript += "\r\nvar map = new BMap.Map(\"baidu_container\");";
                    // Every character other than digits, dot, comma, minus and whitespace is
                    // removed before the text becomes the BMap.Point arguments; for example,
                    // "12.5, -3.1x" becomes "12.5, -3.1".
                    mapscript += "\r\nvar point = new BMap.Point(" + System.Text.RegularExpressions.Regex.Replace(xy, @"[^0-9.,\-\s]", "") + ");";
                    mapscript += "\r\nvar marker = new BMap.Marker(point);   ";
                    mapscript += "\r\nvar label = new BMap.Label(\"点击查看详情\",{offset:new BMap.Size(20,-10)});";
                    mapscript += "\r\nmarker.setLabel(label);";
                    mapscript += "\r\nmap.centerAndZoom(point, 15);";
                    mapscript += "\r\nmap.addOverlay(marker);";
                    // The popup sits inside a JavaScript string literal. The company name is
                    // HTML-encoded and then JavaScript-string-encoded. The introduction is
                    // stripped by MyFormatnoHtml, cut by FormatLeft with 120 and 120, then
                    // JavaScript-string-encoded.
                    mapscript += "\r\nvar sContent =\"<h4 style='margin:0 0 5px 0;padding:0.2em 0'>" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpUtility.HtmlEncode(company_name)) + "</h4>" + //title
                                "<img style='float:right;margin:4px' id='imgDemo' src='" + BrivaNor.BLL.Company.FileManage.ShowLogo(company_logo) + "' width='168' height='60' title='企业标志'/>" +
                                "<p style='margin:0;line-height:1.5;font-size:13px;text-indent:2em'>"
                                + System.Web.HttpUtility.JavaScriptStringEncode(FormatLeft(MyFormatnoHtml(qyjj), 120, 120)) + "</p>" +
                                "</div>\"";
                    mapscript += "\r\nvar infoWindow = new BMap.InfoWindow(sContent);  // 创建信息窗口对象";
                    mapscript += "\r\n marker.addEventListener(\"click\", function () {";
                    mapscript += "\r\nthis.openInfoWindow(infoWindow);";
                    mapscript += "\r\n });    ";
                    mapscript += "\r\n</script>";
                }
                Contact += mapscript;
            }else{
                Contact = "提示：查看联系方式前, 请先在顶部登录, 或确认您完成了注册的三步骤并发布了求职简历. 如果您还不是会员, 请<a href=\"/person/register\">免费注册</a>";
            }
            //***********当前企业发布职位***********
            sql = "select [id],[qyname], [zpzw],zprs,[overtime],[uptime] from [invite_info] " +
                " where zpzw<>'' and qyname=@pname order by uptime desc";
            // Lists every post of this company with a non-empty zpzw, newest uptime first;
            // Label1_post_num shows the row count.
            DataTable tb = QueryTable(sql, new SqlParameter("@pname", pname));
            Label1_post_num.Text = tb.Rows.Count.ToString();
            Repeater_jobs.DataSource = tb;
            Repeater_jobs.DataBind();


            //*******************推荐职位**********
            sql = "select top 10 a.[id],a.[qyname],a.[zpzw],zprs,"
                    + "isnull(st.name,'面议') as zpmoney,"
                    + "isnull(ex.name,'') as gzyear,"
                    + "isnull(city1.name,'') + isnull(city.name,'') as zpfrom,"
                    + "a.[overtime],a.[uptime],isnull(c.qyname,'') as companyname ";
            // This query has no where clause, so the ten posts can come from any company. Salary
            // falls back to 面议, and the place is the parent city name followed by the city name.
            sql += " from [invite_info] a ";
            sql += "left join Company_Basemeans c on a.qyname=c.pname ";

            sql += "left join FromTree city on a.zpfromid=city.id ";
            sql += "left join FromTree city1 on city.pid=city1.id ";
            sql += "left join ExperienceType ex on ex.id=a.ExperienceID ";
            sql += "left join SalaryType st on st.id=a.SalaryTypeID ";


            // ORDER BY newid() gives a fresh random order on each request, so TOP 10 picks a
            // different sample each time.
            sql += " order by newid()";
            DataSet ds3 = MyDataSet(sql, "vipTable");
            RandomPost.DataSource = ds3.Tables[0].DefaultView;
            RandomPost.DataBind();
        }



        /// <summary>
        /// Loads the single post matching both postid and pname with a non-empty zpzw, so an id
        /// belonging to another company counts as missing. On success it binds
        /// Repeater_Post_Details and sets post_name.
        /// </summary>
        private void BindPostDetails()
        {

            // isnull turns missing lookups into defaults: zprs 0, salary 面议, and empty strings for
            // the other names. FromCityName joins parent and city names.
            string sql = @"select top 1 a.*,
                        isnull(zprs,0) as zprs,
                        isnull(st.name,'面议') as Salary,   
                        isnull(pl.name,'') as PoliticalLandscapeName,  
                        isnull(ex.name,'') as ExperienceName,                                           
                        isnull(lan.langname,'') as LanguageName,    -- 语言
                        isnull(jt.name,'') as JobTreeName,
                        isnull(edu.name,'') as EduName,
                        isnull(city1.name,'') + isnull(city.name,'') as FromCityName,

	                    a.[overtime],a.[uptime] from [invite_info] a   
                        
                        left join FromTree city on a.zpfromid=city.id
                        left join FromTree city1 on city.pid=city1.id
                        left join ExperienceType ex on ex.id=a.ExperienceID
                        left join SalaryType st on st.id=a.SalaryTypeID
                        left join EducationType edu on edu.id=a.EducationTypeID
                        left join jobtree jt on jt.id=a.zpzwid
                        left join Language lan on lan.id=a.langid
                        left join PoliticalLandscape pl on pl.id=a.zpzz
                        ";
            sql += " where a.id='" + postid + "' and a.qyname=@pname and a.zpzw<>'' order by a.uptime desc";
            DataTable table = QueryTable(sql, new SqlParameter("@pname", pname));
            if (table.Rows.Count > 0)
            {
                Repeater_Post_Details.DataSource = table;
                Repeater_Post_Details.DataBind();
                post_name = table.Rows[0]["zpzw"].ToString();
            }
            else
            {
                Response.Clear();
                JsWindows("职位不存在", "/");
                Response.End();
            }
        }

        #region 写留言
        /// <summary>
        /// Sends a consultation message from a logged-in personal user to the company. A missing
        /// user name or a trimmed message under five characters stops with an alert. Otherwise
        /// GuestBook.Add stores the message, the box is cleared and a confirmation appears.
        /// </summary>
        protected void btn_write_notebook_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string username = Account.GetCurrentUserUsername();
            if (string.IsNullOrEmpty(username))
            {
                Js.RichJsWindows(this, "请首先登陆列为个人会员");
                return;
            }
            if (t_GuestBook_Message.Text.Trim().Length < 5)
            {
                Js.RichJsWindows(this, "咨询内容不要少于5个字");
                return;
            }
            string comname = q("pn");
            // postid was set by Page_Load, which runs before this click handler in the page
            // lifecycle.
            GuestBook.Add(postid,username,comname, t_GuestBook_Message.Text.Trim());
            t_GuestBook_Message.Text = "";
            Js.RichJsWindows(this, "咨询已经发送给企业，请等待企业的回复");
        }
        #endregion
    }
}
