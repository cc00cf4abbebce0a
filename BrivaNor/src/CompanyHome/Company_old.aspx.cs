/*
 * Renders one company's public home page by filling an HTML template and writing it directly to
 * the response. Page_Load reads the page name, leaves on an empty one, bumps the view counter
 * through Operate and then calls OutPutHTML. OutPutHTML loads the company row, picks a template,
 * and collects token/value pairs for site settings, profile, video, contact block, map script and
 * job lists. At the end it swaps every {name} token in the template text, in list order. Wherever
 * the page name enters a query it is quoted through SqlEscape.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Globalization;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Code;
using BrivaNor.Model.Company.Account.Enums;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.Config;

namespace BrivaNor.CompanyHome
{
    public class Company_old : Class1
    {


        /// <summary>
        /// Work happens only on the first request, not on postbacks. The counter is bumped before
        /// rendering, so a page name with no company row still runs the update, which changes zero
        /// rows, before OutPutHTML shows its message.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string pname = q("pn");

            if (!IsPostBack)
            {
                if (string.IsNullOrEmpty(pname))
                {
                    // With endResponse set to true the redirect ends the request here, so Operate
                    // and OutPutHTML never receive an empty name.
                    Response.Redirect("~/",true);
                }
                Operate(pname);
                OutPutHTML(pname);
            }

           
        }

        /// <summary>
        /// Adds one to qylookcount for the row with this pname. If no row matches, the update
        /// changes nothing.
        /// </summary>
        private void Operate(string pname)
        {
            MysqlExecute("update [Company_Basemeans] set qylookcount=qylookcount+1 where pname='" + SqlEscape(pname) + "'");
        }

        private void OutPutHTML(string pname)
        {
            // Clearing the buffer makes the written template the entire response body.
            Response.Clear();

            // Left joins keep the company row even when a skin, size, type or trade id has no
            // match. Those columns then come back DBNull, and GetDBSrtingData later turns them
            // into "-".
            string sqlStr = "select a.*, "
                + "b.Company_Skin_ID,"
                + "b.Title as SkinName,"
                + "b.TemplateFloder,"
                + "cs.name as CompanySizeTypeName,"
                + "tt.name as TradeName,"
                + "ct.name as CompanyTypeName ";
            sqlStr += "\r\n from Company_Basemeans a ";
            sqlStr += "\r\n left join Company_Skin b on a.Company_Skin_ID=b.Company_Skin_ID  ";
            sqlStr += "\r\n left join CompanySizeType cs on cs.id=a.CompanySizeTypeID  ";
            sqlStr += "\r\n left join CompanyType ct on ct.id=a.CompanyTypeID  ";
            sqlStr += "\r\n left join TradeTree tt on tt.id=a.tradeid  ";
            sqlStr += "\r\n where pname='" + SqlEscape(pname) + "'";

            DataTable dt = MyDataSet(sqlStr, "t1").Tables[0];
            // With no profile row, JsWindows is called with a message and "/" and nothing from the
            // template is written.
            if (dt.Rows.Count == 0)
            {
                JsWindows("该企业未填写任何资料", "/");
                return;
            }

            DataRow dr;
            // If several rows share the pname, only the first is used.
            dr = dt.Rows[0];

            // Both columns are read as integers and cast to the enums. A number outside the enum's
            // members still casts, and then matches neither Past nor Vip below.
            IsPastStatus isPast = (IsPastStatus)Convert.ToInt32(dr["isPast"]);
            FamousType famous = (FamousType)Convert.ToInt32(dr["famous"]);

            // When the isPastShow setting equals the hide value, companies that are not approved
            // get a message instead of the page. With any other setting they are shown with the
            // not-approved alt text.
            if (Application["isPastShow"].ToString() == "不显示" && isPast != IsPastStatus.Past)
            {
                JsWindows("该企业未通过审核，企业信息暂不可查看，请等待管理员进行审核。", "/");
                return;
            }

            //模版格式
            string templatePath = "";

            //会员模板
            if (isPast == IsPastStatus.Past && dr["overtime"] != DBNull.Value && Convert.ToDateTime(dr["overtime"]) >= DateTime.Now)
            {
                // A custom skin folder is used only for an approved company whose overtime is now
                // or later; for example, an overtime of yesterday falls back to the default
                // folder. TemplateFloder comes from a left join, so a missing skin row gives an
                // empty string and also the default.
                if (!string.IsNullOrEmpty(dr["TemplateFloder"].ToString()))
                {
                    templatePath = dr["TemplateFloder"].ToString();
                }
                else
                {
                    templatePath = "/CompanyHome/Template/Company/default";
                }
            }
            else
            {
                // A company that is not approved, has no overtime, or has expired always gets the
                // default folder.
                templatePath = "/CompanyHome/Template/Company/default";
            }

            BrivaNor.BLL.Config.UIConfig ui = new BrivaNor.BLL.Config.UIConfig();
            // Each item maps a {ItemName} token to its text. Replacement runs in list order, so
            // any token that appears inside text inserted by an earlier item is replaced as well.
            List<TemplateReplaceItem> replaceItemList = new List<TemplateReplaceItem>();
            string currentTemplatePath = templatePath;

            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "site-keywords", ItemText = Application["PageKeywords"].ToString() });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "site-description", ItemText = Application["Pagede"].ToString() });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "service-phone", ItemText = ui.Phone });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "email", ItemText = Application["PageEmail"].ToString() });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "small-domain", ItemText = Application["PageUrl"].ToString().ToLower().Replace("http://", "") });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "domain", ItemText = Application["PageUrl"].ToString() });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "templatepath", ItemText = currentTemplatePath });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "sitename", ItemText = Application["PageTitle"].ToString() });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "sitenameF", ItemText = Application["PageTitleF"].ToString() });

            // Any style name containing "Yellow" picks the yellow stylesheet and logo. The check
            // is case-sensitive.
            string styleCss = ui.default_style.Contains("Yellow") ? "head_Yellow.css" : "head.css";
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "css", ItemText = styleCss });

            //logo
            string StylePath = ui.default_style.Contains("Yellow") ? "../images/style_Yellow/title.gif" : "../images/title.gif";
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "logopath", ItemText = StylePath });
            string name = dr["qyname"].ToString();
            // Line breaks in the introduction become <br>. The rest of the text is inserted as
            // stored, unlike the HTML-encoded company name.
            string info = dr["qyjj"].ToString().Replace("\r\n", "<br>");
            // vip-logo is empty for every famous value except Vip.
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "vip-logo", ItemText = famous == FamousType.Vip ? "<img class=viplogo src=\"/CompanyHome/Content/images/vip_view.gif\" alt=\"vip会员\" />" : "" });
            // Both branches use the same image; only the alt text changes with the approval state.
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "pass-logo", ItemText = isPast == IsPastStatus.Past ? "<img class=athlogo src=\"/CompanyHome/Content/images/qyrz_pic1.gif\" alt=\"" + HttpUtility.HtmlEncode(name) + "是通过认证的企业\"/>" : "<img src=\"/CompanyHome/Content/images/qyrz_pic1.gif\" alt=\"" + HttpUtility.HtmlEncode(name) + "是未通过认证的企业\"/>" });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "company-name", ItemText = HttpUtility.HtmlEncode(name) });
            // URL-encoded form of the name, for use inside link query strings.
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "company-name-encode", ItemText = Server.UrlEncode(name) });
            // Null or blank lookup names display as "-".
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "company-industry", ItemText = GetDBSrtingData(dr["TradeName"], "-") });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "company-person-num", ItemText = GetDBSrtingData(dr["CompanySizeTypeName"], "-") });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "company-type", ItemText = GetDBSrtingData(dr["CompanyTypeName"], "-") });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "company-create-date", ItemText = GetDBSrtingData(dr["qycltime"], "-") });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "company-introduce", ItemText = info });

            //公司LOGO
            string logo = string.IsNullOrEmpty(dr["qyimg"].ToString()) ? "" : dr["qyimg"].ToString();
            // An empty qyimg is passed on as an empty string. The ShowLogo output is used here and
            // again in the map info window.
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "company_logo", ItemText = FileManage.ShowLogo(logo) });

            //视频
            string mydsp = "";
            // Only the first video row for this company is read. A missing video or one not
            // approved shows the fallback text.
            SqlDataReader videoreader = MyDataReader("select VideoName,VideoUrl,Approved from Video where UserName='" + SqlEscape(pname) + "' and UserClass='企业'");
            if (videoreader.Read())
            {
                string videourl = videoreader["VideoUrl"].ToString();
                bool approved = Convert.ToBoolean(videoreader["Approved"]);
                if (approved)
                {
                    // The player size is fixed at 500 by 400.
                    mydsp = BLL.CommonFunction.WebPage.Player.GetPlayerHtml("player", 500, 400, videourl);
                }
                else
                {
                    mydsp = "暂无视频";
                }

            }
            else
            {
                mydsp = "暂无视频";
            }
            videoreader.Close();

            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "company-video", ItemText = mydsp });


            #region 联系方式
            // www decides whether the real contact details are shown. Each check below can only
            // set it to true, never back to false.
            bool www = false;
            string lxfs = "";
            string baidumap = "";

            // Checked only when Showlxfs is "1". The joined row must be approved, and it must also
            // have a non-basic service type, a passed image recruitment, or the given famous text.
            if (Application["Showlxfs"].ToString() == "1")
            {
                using (SqlDataReader dr2 = MyDataReader("select t1.ispast, baotimetype, piczp, famous from Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t1.qyname='" + SqlEscape(pname) + "'"))
                {
                    if (dr2.Read())
                    {
                        if ((dr2["baotimetype"].ToString() != "普通服务" || dr2["piczp"].ToString() == "通过图招" || dr2["famous"].ToString() == "知企") && dr2["isPast"].ToString() == "通过")
                        {
                            www = true;

                        }
                    }
                }
            }


            // Administrators always see the contact details.
            if (BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                www = true;
            }

            //个人已投递简历
            string personName = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            // A signed-in person with any WillJob row under their username unlocks the contacts.
            // The count is not limited to this company.
            if (!string.IsNullOrEmpty(personName))
            {
                string wname2 = StrEncode.FormatStr(personName);
                int nCount = (int)DbHelper.ExecuteScalar(System.Data.CommandType.Text,"select count(id) from WillJob where pname='" + wname2 + "'");
                if (nCount > 0) 
                {
                    www = true; 
                }
            }
            string companyName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            // A signed-in company sees its own contacts when the formatted login name exactly
            // matches the stored qyname for this page. The comparison is case-sensitive.
            if (!string.IsNullOrEmpty(companyName))
	        {
                string wname2 = StrEncode.FormatStr(companyName);
                SqlDataReader dr3=(SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select qyname from Company_Login where qyname = '" + SqlEscape(pname) + "'");
                if (dr3.Read()) 
                {
                    if (wname2 == dr3["qyname"].ToString()) 
                    {
                        www = true; 
                    } 
                }
                dr3.Close();
            }
            
            if (www)
            {

                lxfs = lxfs + "<li><span>联 系 人</span>：" + HttpUtility.HtmlEncode(GetDBSrtingData(dr["qylxr"], "-")) + "</li>";
                // ShoworDisable is a comma list: the first entry must be s_lxdh to show the mobile
                // number, and the second must be s_email to show the email. For example,
                // "s_lxdh,x" shows the mobile and hides the email. An empty value splits into one
                // empty entry, so show[0] exists and both are hidden.
                string[] show = dr["ShoworDisable"].ToString().Split(',');
                string phoneShow = "";
                if (show[0] == "s_lxdh")
                {
                    // The value goes through ShowPhone.EncodingToBase64 into an image URL, so the
                    // number is shown as an image rather than as page text.
                    phoneShow = "<img src=\"/ascx/ShowPhone.aspx?value=" + ascx.ShowPhone.EncodingToBase64(GetDBSrtingData(dr["qylxmobile"], "-")) + "\" align=\"absbottom\" />";
                }
                else
                {
                    phoneShow = "该企业设置不公开该项";
                }

                // The landline is shown whatever ShoworDisable says.
                lxfs = lxfs + "<li><span>固　　话</span>：<img src=\"/ascx/ShowPhone.aspx?value=" + ascx.ShowPhone.EncodingToBase64(GetDBSrtingData(dr["qycz"], "-")) + "\" align=\"absbottom\" /></li>";
                lxfs = lxfs + "<li><span>手　　机</span>：" + phoneShow + "</li>";
                string emailShow = "";
                if (show.Length > 1 && show[1] == "s_email")
                {
                    emailShow = "<img src=\"/ascx/ShowPhone.aspx?value=" + ascx.ShowPhone.EncodingToBase64(GetDBSrtingData(dr["qyemail"], "-")) + "\" align=\"absbottom\" />";
                }
                else
                {
                    emailShow = "该企业设置不公开该项";
                }
                lxfs = lxfs + "<li><span>公司邮箱</span>：" + emailShow + "</li>";
                lxfs = lxfs + "<li><span>公司网页</span>：" + HttpUtility.HtmlEncode(GetDBSrtingData(dr["qyhttp"].ToString().Replace("http://", ""), "-")) + "</li>";
                lxfs = lxfs + "<li><span>公司地址</span>：" + HttpUtility.HtmlEncode(GetDBSrtingData(dr["qydizhi"], "-")) + "</li>";

                //显示百度地图

                string baiduString = dr["mapKey"].ToString();
                // mapKey must be exactly two invariant-culture numbers, "lng,lat"; for example,
                // "120.5,30.25" gives Point(120.5,30.25). Any other shape leaves company-map
                // empty.
                string[] mapPoint = baiduString.Split(',');
                double mapLng = 0, mapLat = 0;
                if (mapPoint.Length == 2 && double.TryParse(mapPoint[0], NumberStyles.Float, CultureInfo.InvariantCulture, out mapLng) && double.TryParse(mapPoint[1], NumberStyles.Float, CultureInfo.InvariantCulture, out mapLat))
                {
                    baidumap = "<div style=\"height:450px;width:670px;border:1px solid gray\" id=\"baidu_container\"></div>";
                    baidumap += "\r\n<script type=\"text/javascript\">";
                    baidumap += "\r\nvar map = new BMap.Map(\"baidu_container\");";
                    // The coordinates are formatted again with the invariant culture, so a comma
                    // as decimal separator cannot split the script arguments.
                    baidumap += "\r\nvar point = new BMap.Point(" + mapLng.ToString(CultureInfo.InvariantCulture) + "," + mapLat.ToString(CultureInfo.InvariantCulture) + ");";
                    baidumap += "\r\nvar marker = new BMap.Marker(point);   ";
                    baidumap += "\r\nvar label = new BMap.Label(\"点击查看详情\",{offset:new BMap.Size(20,-10)});";
                    baidumap += "\r\nmarker.setLabel(label);";
                    baidumap += "\r\nmap.centerAndZoom(point, 15);";
                    baidumap += "\r\nmap.addOverlay(marker);";
                    // The name is HTML-encoded and then JavaScript-string-encoded because it lands
                    // inside markup that sits inside a double-quoted script string. The
                    // introduction goes through MyFormatnoHtml and FormatLeft(…,120,120) before
                    // the same string encoding.
                    baidumap += "\r\nvar sContent =\"<h4 style='margin:0 0 5px 0;padding:0.2em 0'>" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(name)) + "</h4><img style='float:right;margin:4px' id='imgDemo' src='" + FileManage.ShowLogo(logo) + "' width='168' height='60' title='企业标志'/><p style='margin:0;line-height:1.5;font-size:13px;text-indent:2em'>" + HttpUtility.JavaScriptStringEncode(FormatLeft(MyFormatnoHtml(info), 120, 120)) + "</p></div>\"";
                    baidumap += "\r\nvar infoWindow = new BMap.InfoWindow(sContent);  // 创建信息窗口对象";
                    baidumap += "\r\n marker.addEventListener(\"click\", function () {";
                    baidumap += "\r\nthis.openInfoWindow(infoWindow);";
                    baidumap += "\r\n });    ";
                    baidumap += "\r\n</script>";
                }

            }
            else
            {
                // Without access, the contact block becomes a sign-in prompt and the map
                // placeholder stays empty.
                lxfs = "提示：查看联系方式前, 请先在顶部登录, 或确认您完成了注册的三步骤. 如果您还不是会员, 请<a href=\"/Person/register\">免费注册</a>";
            }
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "company-contact", ItemText = lxfs });


            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "company-map", ItemText = baidumap });


            #endregion

            #region 职位
            //职位表结果集
            sqlStr = "select ";
            // isnull fills a missing headcount with 0 and a missing salary with a fixed text. The
            // area is the parent city name followed by the child name; for example, "A" and "B"
            // give "AB", and both missing give "".
            sqlStr += "a.[id],"
                + "[qyname],"
                + "[zpzw],"
                + "isnull(zprs,0) as zprs,"
                + "isnull(st.name,'面议') as Salary,"
                + "isnull(ex.name,'') as ExperienceName,"
                + "isnull(city1.name,'') + isnull(city.name,'') as FromCityName,"
                + "a.[overtime],"
                + "a.[uptime] ";
            sqlStr += "from [invite_info] a ";
            sqlStr += "left join FromTree city on a.zpfromid=city.id  ";
            sqlStr += "left join FromTree city1 on city.pid=city1.id  ";
            sqlStr += "left join ExperienceType ex on ex.id=a.ExperienceID ";
            sqlStr += "left join SalaryType st on st.id=a.SalaryTypeID ";
            // Rows with an empty job title are skipped, and the newest update comes first.
            sqlStr += " where a.qyname='" + SqlEscape(pname) + "' and a.zpzw<>'' order by uptime desc";
            DataTable dtJob = MyDataSet(sqlStr, "t3").Tables[0];
            string jobResults = "";

            //将职位列表返回到模板
            string jobList3 = null;
            string jobList = null;
            // With no jobs, jobList3 and jobList stay null. String.Replace with a null value
            // removes those tokens from the template.
            if (dtJob.Rows.Count == 0)
            {
                jobResults = "<p>暂未发布招聘职位</p>";
            }
            else
            {
                jobResults = "\r\n<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                jobResults += "<tr>";
                jobResults += "<th style=\"text-align: left; padding-left:35px;\">招聘职位</th>";
                jobResults += "<th>人数</th>";
                jobResults += "<th>薪资待遇</th>";
                jobResults += "<th>工作经验</th>";
                jobResults += "<th>工作地区</th>";
                jobResults += "<th>更新日期</th>";
                jobResults += "<th>投递简历</th>";
                jobResults += "</tr>";

                for (int i = 0; i < dtJob.Rows.Count; i++)
                {
                    jobResults += "\r\n<tr>";

                    // The title link adds .html after the id; the button link in the last column
                    // does not.
                    jobResults += "<td style=\" width:300px; overflow: hidden; padding-left:35px;\"><a target=_blank href=\"/companyhome/post.aspx?pn=" + Server.UrlEncode(pname) + "&id=" + dtJob.Rows[i]["id"] + ".html\" title=\"" + HttpUtility.HtmlEncode(GetDBSrtingData(dtJob.Rows[i]["zpzw"], "-")) + "\">" + HttpUtility.HtmlEncode(GetDBSrtingData(dtJob.Rows[i]["zpzw"], "-")) + "</a></td>";
                    jobResults += "<td align=\"center\">&nbsp;" + (dtJob.Rows[i]["zprs"]).ToString() + "</td>";
                    jobResults += "<td align=\"center\">&nbsp;" + GetDBSrtingData(dtJob.Rows[i]["Salary"], "-") + "</td>";
                    jobResults += "<td align=\"center\">&nbsp;" + GetDBSrtingData(dtJob.Rows[i]["ExperienceName"], "-") + "</td>";

                    jobResults += "<td align=\"center\">&nbsp;" + GetDBSrtingData(dtJob.Rows[i]["FromCityName"], "-") + "</td>";
                    // A null update time gives an empty cell; otherwise the date is shown as
                    // yyyy-MM-dd.
                    jobResults += "<td align=\"center\">" + (dtJob.Rows[i]["uptime"] is DBNull ? "" : Convert.ToDateTime(dtJob.Rows[i]["uptime"]).ToString("yyyy-MM-dd")) + "</td>";
                    jobResults += "<td align=\"center\"><a target=_blank href=\"/companyhome/post.aspx?pn=" + Server.UrlEncode(pname) + "&id=" + dtJob.Rows[i]["id"] + "\" title=\"" + HttpUtility.HtmlEncode(GetDBSrtingData(dtJob.Rows[i]["zpzw"], "-")) + "\"><img src=\"/CompanyHome/Template/Company/default/content/images/listbtn.gif\"></a></td>";
                    jobResults += "</tr>";
                }
                jobResults += "\r\n</table>";

                // Three-column variant: each item is 33% wide, and titles are cut by
                // FormatLeft(…,10,10).
                jobList3 = "<ul style='list-style:none; width:100%; float:left;'>";
                foreach (DataRow drj in dtJob.Rows)
                {
                    jobList3 += "<li style='float:left; width:33%; height:24px; overflow:hidden; padding:6px auto;'>" +
                        "<a href='/companyhome/post.aspx?pn=" + Server.UrlEncode(pname) + "&id=" + drj["id"] + "'  title='" + HttpUtility.HtmlEncode(GetDBSrtingData(drj["zpzw"], "-")) + "'>" + HttpUtility.HtmlEncode(FormatLeft(GetDBSrtingData(drj["zpzw"], "-"), 10, 10)) + "</a>" +
                        " [ " + GetDBSrtingData(drj["FromCityName"], "-") + " ]</li>";
                }
                jobList3 += "</ul>";
                //职位列表
                jobList = "<ul style='list-style:none'>";
                foreach (DataRow drj in dtJob.Rows)
                {
                    jobList += "<li style='padding:2px auto;'>" +
                        "<a href='/companyhome/post.aspx?pn=" + Server.UrlEncode(pname) + "&id=" + drj["id"] + "'  title='" + HttpUtility.HtmlEncode(GetDBSrtingData(drj["zpzw"], "-")) + "'>" + HttpUtility.HtmlEncode(FormatLeft2(GetDBSrtingData(drj["zpzw"], "-"), 6, 6)) + "</a>" +
                        " [ " + GetDBSrtingData(drj["FromCityName"], "-") + " ]</li>";
                }
                jobList += "</ul>";
            }

            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "jobs", ItemText = jobResults });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "jobsli-3", ItemText = jobList3 });
            replaceItemList.Add(new TemplateReplaceItem() { ItemName = "jobsli", ItemText = jobList });
            #endregion


            string Template = dr["TemplateFloder"].ToString();
            // When Company_Skin_ID is longer than 7 characters and TemplateFloder is not blank,
            // the column text itself is the template. Text without "<html>" gets the SEO header
            // file in front and a fixed footer behind, and that footer's {small-domain} and
            // {sitenameF} tokens are filled by the loop below. Text that contains "<html>" is used
            // as it is. In every other case template.htm is read from the chosen folder.
            if (GetDBSrtingData(dr["Company_Skin_ID"], "").Length > 7 && (!string.IsNullOrEmpty(GetDBSrtingData(dr["TemplateFloder"], ""))))
            {
                if (!dr["TemplateFloder"].ToString().Contains("<html>"))
                {
                    // On .NET Framework, Encoding.Default is the system ANSI code page, so the SEO
                    // file is decoded with it.
                    System.IO.StreamReader sr = new System.IO.StreamReader(Server.MapPath("~/Config/CompanyTemplateSEO.txt"), Encoding.Default);

                    Template = sr.ReadToEnd() + GetDBSrtingData(dr["TemplateFloder"], "-") + "<div style='clear:both;'></div><div align='center' class='tmpfoot'>未经{small-domain} 允许，不得转载本网站之所有招聘信息及作品。{sitenameF} 版权所有</div></body></html>";

                    sr.Close();
                }
            }
            else
            {
                // templatePath begins with "/", so "~" plus the path maps it under the application
                // root.
                Template = ReadTextFile(Server.MapPath("~" + templatePath + "/template.htm"));
            }



            //绑定模板

            //替换

            foreach (TemplateReplaceItem rItem in replaceItemList)
            {
                // Every occurrence of each token is replaced. Braced names that are not in the
                // list stay in the output literally.
                Template = Template.Replace("{" + rItem.ItemName + "}", rItem.ItemText);
            }
            Response.Write(Template);
        }

        /// <summary>
        /// 读取文本文件内容
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns></returns>
        public static string ReadTextFile(string path)
        {
            // Reads the whole file with StreamReader's default UTF-8 decoding, unless a byte order
            // mark says otherwise. A missing path throws FileNotFoundException from the FileStream
            // constructor.
            string fc = "";
            FileStream aFile = new FileStream(path, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(aFile);
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            fc = sr.ReadToEnd();
            sr.Close();
            aFile.Close();
            return fc;
        }
        /// <summary>
        /// Returns the trimmed text, or Default for null, empty or whitespace-only text.
        /// DBNull.ToString() is empty, so DBNull also gives Default. With Default "-", " x " gives
        /// "x" and "   " gives "-".
        /// </summary>
        private string GetDBSrtingData(object o, string Default)
        {
            if (o == null) return Default;
            string data = o.ToString().Trim();
            return (data == "") ? Default : (data);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. A null value stays null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
