/*
 * Renders a job posting page together with the publishing company's profile, a contact block, the
 * company's other postings and ten random postings. Page_Load takes the company name from "pn" and
 * the posting id from "id", and redirects to the site root when either is unusable. It then binds
 * the posting before the company, so a missing posting ends the response first. View counters and
 * the referral status update run through Operate only on the first request.
 * btn_write_notebook_Click sends a visitor's question to the company.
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

using System.Data.Common;

using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.CommonFunction.WebPage;

using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Company.Account.Enums;

using BrivaNor.Model.Dictionary.Model;

using BrivaNor.BLL;

namespace BrivaNor.CompanyHome
{
    /// <summary>
    /// Class1 supplies q, MysqlExecute, MyDataSet, MyDataReader, JsWindows, FormatLeft and
    /// MyFormatnoHtml used throughout this page.
    /// </summary>
    public class Post_old : Class1
    {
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
        /// postid stays 0 until Page_Load parses "id"; BindCompanyDetails also fills the public
        /// string fields below alongside the controls.
        /// </summary>
        public int postid = 0;
        public string company_name = "";
        public string post_name = "";
        public string pname = "";
        public string company_logo = "";
        public string Contact = "";
        public string Bztx = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // The name passes through FormatStr before it is used; an empty result sends the
            // visitor to the site root, and Redirect with true ends the response there.
            pname = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(q("pn"));
            if (String.IsNullOrEmpty(pname))
            {
                Response.Redirect("~/", true);
            }
            try
            {
                // Convert.ToInt32 throws on non-numeric text and the catch redirects home. A null
                // value converts to 0 without throwing; that id then finds no posting, so
                // BindPostDetails ends the response.
                postid = Convert.ToInt32(q("id"));
            }
            catch (System.Exception ex)
            {
                Response.Redirect("~/", true);
            }

            // Both binders run on every request, postbacks included, so the labels and repeaters
            // are refilled each time. BindPostDetails runs first and stops the request when the
            // posting does not belong to this company.
            BindPostDetails();
            BindCompanyDetails();
            if (!IsPostBack)
            {
                // Operate runs only on the first request, so a postback such as sending a question
                // does not count another view.
                Operate(pname);
            }
            //如果不是直接访问该页,而是从上个页面进来的,并且从sendypapp_manage.aspx进来,则更改公司浏览状态
        }
        #region 私有方法

        /// <summary>
        /// 执行统计及确认邀请面试是否已经浏览
        /// </summary>
        /// <param name="pname"></param>
        private void Operate(string pname)
        {
            //浏览统计加1
            MysqlExecute("update [Company_Basemeans] set qylookcount=qylookcount+1 where pname='" + pname + "'");

            // The referrer stays empty when the browser sends none, so the status update below is
            // skipped for direct visits.
            string urlreferrer = "";
            if (Request.UrlReferrer != null)
            {
                urlreferrer = Request.UrlReferrer.AbsolutePath;
            }
            string PersonSessName = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            // When the visitor arrives from sendypapp_manage.aspx with a person logged in, every
            // Person_YPmanage row sent by a company to that person is set to isPast=1. The filter
            // has no posting id, so this is not limited to the current posting.
            if (urlreferrer.Contains("sendypapp_manage.aspx") && PersonSessName != "")
            {
                MysqlExecute("update Person_YPmanage set isPast=1 where whosend='Company' and PersonSessName='" + PersonSessName + "'");
            }
            //职位浏览统计加1
            MysqlExecute("update [invite_info] set lookcount=lookcount+1 where id=" + postid);
        }

        /// <summary>
        /// 绑定企业个人资料
        /// </summary>
        private void BindCompanyDetails()
        {
            //接收单 位 信
            string strsql = "select a.*, b.Company_Skin_ID,b.Title as SkinName,b.TemplateFloder,cs.name as CompanySizeTypeName,tt.name as TradeName,ct.name as CompanyTypeName ";
            // The left joins keep the company row even when the skin, size, type or trade lookup
            // has no match; those name columns are then DBNull, and ToString turns them into empty
            // labels.
            strsql += "\r\n from Company_Basemeans a ";
            strsql += "\r\n left join Company_Skin b on a.Company_Skin_ID=b.Company_Skin_ID  ";
            strsql += "\r\n left join CompanySizeType cs on cs.id=a.CompanySizeTypeID  ";
            strsql += "\r\n left join CompanyType ct on ct.id=a.CompanyTypeID  ";
            strsql += "\r\n left join TradeTree tt on tt.id=a.tradeid  ";
            strsql += "\r\n where pname='" + pname + "'";

            System.Data.DataTable dt = MyDataSet(strsql, "t1").Tables[0];

            // With no company row, the buffered output is cleared, JsWindows receives the message
            // and "/", and Response.End stops the request so nothing below runs.
            if (dt.Rows.Count == 0)
            {
                Response.Clear();
                JsWindows("该企业未填写任何资料", "/");
                Response.End();
            }
            else
            {
                DataRow dr = dt.Rows[0];
                // isPast and famous go through Convert.ToInt32 before the enum cast, so a DBNull
                // in either column throws here.
                IsPastStatus ispast = (IsPastStatus)Convert.ToInt32(dr["isPast"]);
                FamousType famous = (FamousType)Convert.ToInt32(dr["famous"]);

                //如果网站上已参数配置为“未通过审核的企业不显示”时
                if (this.Application["isPastShow"].ToString() == "不显示" && ispast != IsPastStatus.Pass)
                {
                    // Reached when the isPastShow application setting holds the hide value and the
                    // company's status is not Pass; the request ends the same way as the no-row
                    // case.
                    Response.Clear();
                    JsWindows("该企业未通过审核，职位信息暂不可查看，请等待管理员进行审核。", "/");
                    Response.End();
                }

                company_name = dr["qyname"].ToString();
                Bztx = BrivaNor.Code.Company_Class.Bztx(pname);
                // An empty qyimg falls back to nologo.gif, and that value is later passed to
                // ShowLogo for the map window.
                company_logo = String.IsNullOrEmpty(dr["qyimg"].ToString()) ? "nologo.gif" : dr["qyimg"].ToString();

                if (famous == FamousType.Yes)
                {
                    Image_VIP.Visible = true;
                    Image_VIP.ImageUrl = "/CompanyHome/Content/images/vip_view.gif";
                    Image_VIP.ToolTip = "VIP会员";
                }
                else
                {
                    Image_VIP.Visible = false;
                }

                // Both branches make Image_Pass visible; only the image and tooltip differ between
                // certified and uncertified companies.
                if (ispast == IsPastStatus.Pass)
                {
                    Image_Pass.Visible = true;
                    Image_Pass.ImageUrl = "/CompanyHome/Content/images/qyrz_pic1.gif";
                    Image_Pass.ToolTip = company_name + "是通过认证的企业";
                }
                else
                {
                    Image_Pass.Visible = true;
                    Image_Pass.ImageUrl = "/CompanyHome/Content/images/qyrz_pic2.gif";
                    Image_Pass.ToolTip = company_name + "是未通过认证的企业";
                }

                Label_Industry.Text = dr["TradeName"].ToString();
                Label_Workernum.Text = dr["CompanySizeTypeName"].ToString();
                Label_Type.Text = dr["CompanyTypeName"].ToString();
                Label_CreateDate.Text = Convert.ToDateTime(dr["qycltime"]).ToString("yyyy-MM-dd");

                #region 隐藏联系方式

                // showlxfs starts false, and any of the four checks below can turn it on; none of
                // them turns it off again.
                bool showlxfs = false;
                string mapstr = "";

                //是否开启显示控制
                if (Application["Showlxfs"].ToString() == "1")
                {
                    // This check runs only when the Showlxfs setting is "1". It passes when the
                    // company has isPast 1 and also either a baotimetype other than the fixed
                    // default, or piczp 2, or famous 2. With no matching login row, Read returns
                    // false and the flag is unchanged.
                    using (SqlDataReader sqdr = MyDataReader("select t1.ispast, baotimetype, piczp, famous from Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t1.qyname='" + pname + "'"))
                    {
                        if (sqdr.Read())
                        {
                            if (((sqdr["baotimetype"].ToString() != "普通服务" || Convert.ToInt32(sqdr["piczp"]) == 2 || Convert.ToInt32(sqdr["famous"]) == 2) && Convert.ToInt32(sqdr["isPast"]) == 1))
                            {
                                showlxfs = true;
                            }
                        }
                    }
                }

                //管理员
                if (BrivaNor.BLL.Admin.Account.IsAdmin())
                {
                    showlxfs = true;
                }

                //如果已经回复过该企业的发给个人的要求简历的，则自动开启联系方式显示
                string PersonSessName = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                if (!String.IsNullOrEmpty(PersonSessName))
                {
                    // A logged-in person qualifies only after NeedFinishPersonDetails returns
                    // false and at least one WillJob row exists under their formatted name.
                    if (!BrivaNor.BLL.Person.Profile.NeedFinishPersonDetails(PersonSessName))
                    {
                        string name = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(PersonSessName);
                        int count = (int)BrivaNor.Code.DbHelper.ExecuteScalar(System.Data.CommandType.Text, "select count(id) from WillJob where pname='" + name + "'");
                        if (count > 0)
                        {
                            showlxfs = true;
                        }
                    }
                }

                //如果是该企业用户则开启联系方式显示
                string compname = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                // A logged-in company sees the contact block only when its formatted session name
                // equals the qyname stored for this page's pname.
                if (!String.IsNullOrEmpty(compname))
                {
                    string name = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(compname);
                    SqlDataReader dr2 = (SqlDataReader)BrivaNor.Code.DbHelper.ExecuteReader(System.Data.CommandType.Text, "select qyname from Company_Login where qyname = '" + pname + "'");
                    if (dr2.Read())
                    {
                        if (name == dr2["qyname"].ToString())
                        {
                            showlxfs = true;
                        }
                    }
                    dr2.Close();

                }

                if (showlxfs)
                {
                    Contact = "<ul>";
                    Contact += "<li><span>联 系 人</span>：" + HttpUtility.HtmlEncode(dr["qylxr"] is DBNull ? "" : dr["qylxr"].ToString()) + "</li>";

                    // ShoworDisable is a comma list: the first slot controls the mobile number and
                    // the second the email. "s_lxdh,s_email" shows both, ",s_email" hides only the
                    // mobile, and "s_lxdh" alone hides the email because arr.Length is then 1.
                    string[] arr = dr["ShoworDisable"].ToString().Split(',');

                    string value1 = "";
                    if (arr[0] == "s_lxdh")
                    {
                        // Phone and email values are Base64-encoded into a ShowPhone.aspx image
                        // URL instead of being written out as text.
                        value1 = "<img src=\"/ascx/ShowPhone.aspx?value=" + BrivaNor.ascx.ShowPhone.EncodingToBase64(dr["qylxmobile"] is DBNull ? "" : dr["qylxmobile"].ToString()) + "\" align=\"absbottom\" />";
                    }
                    else
                    {
                        value1 = "该企业设置不公开该项";
                    }

                    // The landline has no ShoworDisable slot, so it always appears whenever the
                    // contact block is shown.
                    Contact += "<li><span>固\u3000\u3000话</span>：<img src=\"/ascx/ShowPhone.aspx?value=" + BrivaNor.ascx.ShowPhone.EncodingToBase64(dr["qycz"] is DBNull ? "" : dr["qycz"].ToString()) + "\" align=\"absbottom\" /></li>";
                    Contact += "<li><span>手\u3000\u3000机</span>：" + value1 + "</li>";

                    string value2 = "";
                    if (arr.Length > 1 && arr[1] == "s_email")
                    {
                        value2 = "<img src=\"/ascx/ShowPhone.aspx?value=" + BrivaNor.ascx.ShowPhone.EncodingToBase64(dr["qyemail"] is DBNull ? "" : dr["qyemail"].ToString()) + "\" align=\"absbottom\" />";
                    }
                    else
                    {
                        value2 = "该企业设置不公开该项";
                    }

                    Contact += "<li><span>公司邮箱</span>：" + value2 + "</li>";

                    // Text fields are HTML-encoded, and DBNull columns are replaced by an empty
                    // string first.
                    Contact += "<li><span>公司网页</span>：" + HttpUtility.HtmlEncode(dr["qyhttp"] is DBNull ? "" : dr["qyhttp"].ToString()) + "</li>";

                    Contact += "<li><span>公司地址</span>：" + HttpUtility.HtmlEncode(dr["qydizhi"] is DBNull ? "" : dr["qydizhi"].ToString()) + "</li>";
                    Contact += "</ul>";

                    //地图 
                    string mapxy = dr["mapKey"] is DBNull ? "" : dr["mapKey"].ToString();
                    //地图详细说明
                    if (!String.IsNullOrEmpty(mapxy))
                    {
                        // The map is emitted only when mapKey is non-empty. The script splits
                        // mapKey on the comma and parses the two parts as floats, so a value "a,b"
                        // centres the map on point (a, b) at zoom 15.
                        string qyjj = dr["qyjj"] is DBNull ? "" : dr["qyjj"].ToString();
                        mapstr = "<div style=\"height:450px;width:670px;border:1px solid gray\" id=\"baidu_container\"></div>";
                        mapstr += "\r\n<script type=\"text/javascript\">";
                        mapstr += "\r\nvar map = new BMap.Map(\"baidu_container\");";
                        mapstr += "\r\nvar mapxy = \"" + HttpUtility.JavaScriptStringEncode(mapxy) + "\".split(',');";
                        mapstr += "\r\nvar point = new BMap.Point(parseFloat(mapxy[0]), parseFloat(mapxy[1]));";
                        mapstr += "\r\nvar marker = new BMap.Marker(point);   ";
                        mapstr += "\r\nvar label = new BMap.Label(\"点击查看详情\",{offset:new BMap.Size(20,-10)});";
                        mapstr += "\r\nmarker.setLabel(label);";
                        mapstr += "\r\nmap.centerAndZoom(point, 15);";
                        mapstr += "\r\nmap.addOverlay(marker);";
                        // The company name is HTML-encoded and then JavaScript-encoded because it
                        // sits inside a JS string that becomes HTML. The description is run
                        // through MyFormatnoHtml and FormatLeft with 120 and 120, then
                        // JavaScript-encoded.
                        mapstr += "\r\nvar sContent =\"<h4 style='margin:0 0 5px 0;padding:0.2em 0'>" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(company_name)) + "</h4><img style='float:right;margin:4px' id='imgDemo' src='" + BrivaNor.BLL.Company.FileManage.ShowLogo(company_logo) + "' width='168' height='60' title='企业标志'/><p style='margin:0;line-height:1.5;font-size:13px;text-indent:2em'>" + HttpUtility.JavaScriptStringEncode(FormatLeft(MyFormatnoHtml(qyjj), 120, 120)) + "</p></div>\"";
                        mapstr += "\r\nvar infoWindow = new BMap.InfoWindow(sContent);  // 创建信息窗口对象";
                        mapstr += "\r\n marker.addEventListener(\"click\", function () {";
                        mapstr += "\r\nthis.openInfoWindow(infoWindow);";
                        mapstr += "\r\n });    ";
                        mapstr += "\r\n</script>";
                    }

                    Contact += mapstr;
                }
                else
                {
                    // Visitors who pass none of the checks get only a login and registration
                    // notice, with no contact data and no map.
                    Contact = "提示：查看联系方式前, 请先在顶部登录, 或确认您完成了注册的三步骤并发布了求职简历. 如果您还不是会员, 请<a href=\"/person/register\">免费注册</a>";
                }

                #endregion

                //该企业发布的其它职位
                strsql = "select [id],[qyname], [zpzw],zprs,[overtime],[uptime] from [invite_info]  where zpzw<>'' and qyname='" + pname + "' order by uptime desc";
                // Lists every posting of this company with a non-empty zpzw, newest uptime first,
                // including the one being viewed; Label1_post_num shows that row count.
                System.Data.DataTable dt3 = MyDataSet(strsql, "t3").Tables[0];

                Label1_post_num.Text = dt3.Rows.Count.ToString();
                Repeater_jobs.DataSource = dt3;
                Repeater_jobs.DataBind();
            }

            // Ten postings from any company. The salary defaults to the fixed text when
            // SalaryTypeID has no match, and the experience and city names are blank when missing.
            strsql = "select top 10 a.[id],a.[qyname],a.[zpzw],zprs,isnull(st.name,'面议') as zpmoney,isnull(ex.name,'') as gzyear,isnull(city1.name,'') + isnull(city.name,'') as zpfrom,a.[overtime],a.[uptime],isnull(c.qyname,'') as companyname ";
            strsql += " from [invite_info] a ";
            strsql += "left join Company_Basemeans c on a.qyname=c.pname  ";
            strsql += "left join FromTree city on a.zpfromid=city.id  ";
            strsql += "left join FromTree city1 on city.pid=city1.id  ";
            strsql += "left join ExperienceType ex on ex.id=a.ExperienceID ";
            strsql += "left join SalaryType st on st.id=a.SalaryTypeID ";
            strsql += " order by newid()";

            //直接取随机职位
            RandomPost.DataSource = MyDataSet(strsql, "vipTable").Tables[0].DefaultView;
            // ORDER BY newid() shuffles the rows on each query, so this list changes with every
            // request, postbacks included.
            RandomPost.DataBind();
        }

        /// <summary>
        /// 绑定职位信息
        /// </summary>
        private void BindPostDetails()
        {

            // Joins the lookup tables for display names, each wrapped in isnull so that a missing
            // lookup yields empty or default text instead of NULL.
            string strsql = "select top 1 a.*,isnull(zprs,0) as zprs,isnull(st.name,'面议') as Salary,isnull(pl.name,'') as PoliticalLandscapeName,isnull(ex.name,'') as ExperienceName,isnull(lan.langname,'') as LanguageName,isnull(jt.name,'') as JobTreeName,isnull(edu.name,'') as EduName,isnull(city1.name,'') + isnull(city.name,'') as FromCityName,a.[overtime],a.[uptime] from [invite_info] a ";
            strsql += "left join FromTree city on a.zpfromid=city.id  ";
            strsql += "left join FromTree city1 on city.pid=city1.id  ";
            strsql += "left join ExperienceType ex on ex.id=a.ExperienceID ";
            strsql += "left join SalaryType st on st.id=a.SalaryTypeID ";
            strsql += "left join EducationType edu on edu.id=a.EducationTypeID ";
            strsql += "left join jobtree jt on jt.id=a.zpzwid ";
            strsql += "left join Language lan on lan.id=a.langid ";
            strsql += "left join PoliticalLandscape pl on pl.id=a.zpzz ";
            //职位未删除 且职位名不为空,此处主要解决异常数据,以前职位删除SQL写错了
            strsql += " where a.id='" + postid + "' and a.qyname='" + pname + "' and a.zpzw<>'' order by a.uptime desc";

            System.Data.DataTable dt = MyDataSet(strsql, "allt").Tables[0];
            // A posting that exists but belongs to another company, or has an empty zpzw, is
            // treated as missing.
            if (dt.Rows.Count > 0)
            {
                Repeater_Post_Details.DataSource = dt;
                Repeater_Post_Details.DataBind();
                // With top 1, the first row is the only row, and its zpzw becomes post_name.
                post_name = dt.Rows[0]["zpzw"].ToString();
            }
            else
            {
                Response.Clear();
                JsWindows("职位不存在", "/");
                Response.End();
            }
        }
        #endregion

        /// <summary>
        ///  发送咨询
        /// </summary>
        protected void btn_write_notebook_Click(object sender, ImageClickEventArgs e)
        {
            // Only a person login is checked here; without one the visitor is told to log in and
            // nothing is saved.
            string user= BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            if (string.IsNullOrEmpty(user))
            {
                Js.RichJsWindows(this, "请首先登陆列为个人会员");
                return;
            }
            // Length is measured after trimming, so four characters padded with spaces still fail
            // the minimum of five.
            if (t_GuestBook_Message.Text.Trim().Length < 5)
            {
                Js.RichJsWindows(this, "咨询内容不要少于5个字");
                return;
            }
            // This local pname is read from "pn" again without FormatStr and hides the field of
            // the same name; postid is the value parsed in Page_Load for this request.
            string pname = q("pn");
            BrivaNor.BLL.GuestBook.GuestBook.Add(postid, user,pname, t_GuestBook_Message.Text.Trim());
            // The box is cleared only after GuestBook.Add returns, so if Add throws, the typed
            // text stays in place.
            t_GuestBook_Message.Text = "";
            Js.RichJsWindows(this, "咨询已经发送给企业，请等待企业的回复");
        }
    }
}
