/*
 * Renders a company's public home page. On a first request, Page_Load takes the value q returns
 * for "pn", adds one to that company's view count through Operate, and then has OutPutHTML build
 * and write the page. OutPutHTML loads the company row together with its skin, size, type and
 * trade names, and chooses a template folder. It collects TemplateReplaceItem name/text pairs for
 * site settings, company details, video, contact block, map and job lists. It then loads either a
 * stored custom template or the folder's template.htm, replaces each "{ItemName}" token with its
 * text, and writes the result. Contact details and the map appear only when one of several access
 * checks sets ViewLxfs.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BrivaNor.Code;
using BrivaNor.BLL.Config;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Company;
using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.CompanyHome
{
	/// <summary>
	/// Members such as q, MysqlExecute, MyDataSet, MyDataReader, JsWindows, FormatLeft and
	/// MyFormatnoHtml are inherited from Class1.
	/// </summary>
	public class Company : Class1
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		    // strno is read on every request but is used only inside the first-load branch.
		    string strno=q("pn");		
			if (!IsPostBack)
			{
                // The redirect is called with true so the response ends here, and Operate and
                // OutPutHTML never run with an empty name.
                if (string.IsNullOrEmpty(strno))
                {
                    Response.Redirect("~/", true);
                }

                // The count is bumped before OutPutHTML checks whether the company exists or has
                // passed review, so blocked views still run the update; an unknown pname simply
                // matches no row.
                Operate(strno);
                OutPutHTML(strno);
			}
		}

        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="pname"></param>
        private void Operate(string pname)
        {
            // Doubling single quotes keeps the name inside the SQL literal, for example a'b is
            // sent as 'a''b'.
            MysqlExecute("update [Company_Basemeans] set qylookcount=qylookcount+1 where pname='" + pname.Replace("'", "''") + "'");
        }

        /// <summary>
        /// 输出HTML
        /// </summary>
        /// <param name="pname"></param>
        private void OutPutHTML(string pname)
        {
            // Clearing the buffer means the only output is the template text written at the end,
            // or whatever JsWindows writes on an early return.
            Response.Clear();
            // Left joins keep the company row even without a skin, size, type or trade; those name
            // columns then come back as DBNull, and GetDBSrtingData turns them into "-".
            string strSQL = "select a.*, b.Company_Skin_ID,b.Title as SkinName,b.TemplateFloder,cs.name as CompanySizeTypeName,tt.name as TradeName,ct.name as CompanyTypeName ";
            strSQL += "\r\n from Company_Basemeans a ";
            strSQL += "\r\n left join Company_Skin b on a.Company_Skin_ID=b.Company_Skin_ID  ";
            strSQL += "\r\n left join CompanySizeType cs on cs.id=a.CompanySizeTypeID  ";
            strSQL += "\r\n left join CompanyType ct on ct.id=a.CompanyTypeID  ";
            strSQL += "\r\n left join TradeTree tt on tt.id=a.tradeid  ";
            strSQL += "\r\n where pname='" + pname.Replace("'", "''") + "'";

            DataTable dt1 = MyDataSet(strSQL, "t1").Tables[0];
            // No row means pname has no Company_Basemeans record, so JsWindows is called and
            // nothing is rendered.
            if (dt1.Rows.Count == 0)
            {
                JsWindows("该企业未填写任何资料", "/");
                return;
            }
            // Only the first row is used; pname is expected to match one company.
            DataRow dr1 = dt1.Rows[0];
            // isPast and famous must hold integers that match the enum members; they drive the
            // review checks, the template choice and the two badge images.
            BrivaNor.Model.Company.Account.Enums.IsPastStatus ispass = (BrivaNor.Model.Company.Account.Enums.IsPastStatus)Convert.ToInt32(dr1["isPast"]);
            BrivaNor.Model.Company.Account.Enums.FamousType famous = (BrivaNor.Model.Company.Account.Enums.FamousType)Convert.ToInt32(dr1["famous"]);

            // When the isPastShow setting is "不显示", a company that has not passed review is
            // blocked entirely. With any other value such a company still renders, but it falls
            // back to the default template below.
            if (Application["isPastShow"].ToString() == "不显示" && ispass != BrivaNor.Model.Company.Account.Enums.IsPastStatus.IsPast)
            {
                JsWindows("该企业未通过审核，企业信息暂不可查看，请等待管理员进行审核。", "/");
                return;
            }

            string CompanyPath = "";
            // The default template is forced when the company has not passed review, has no
            // overtime, or its overtime is earlier than now. The DBNull test comes before
            // Convert.ToDateTime, so short-circuiting keeps a null from reaching the conversion.
            if (ispass != BrivaNor.Model.Company.Account.Enums.IsPastStatus.IsPast || dr1["overtime"] is DBNull || Convert.ToDateTime(dr1["overtime"]) < DateTime.Now)
            {
                CompanyPath = "/CompanyHome/Template/Company/default";
            }         
            else if (!string.IsNullOrEmpty(dr1["TemplateFloder"].ToString()))
            {
                // The stored TemplateFloder value is used as a virtual folder path, and
                // template.htm is later read from under it.
                CompanyPath = dr1["TemplateFloder"].ToString();
            }         
            else
            {
                CompanyPath = "/CompanyHome/Template/Company/default";
            }

            // UIConfig supplies the service phone and default_style used below.
            UIConfig UI = new UIConfig();

            // Each item's ItemName is matched in the template as "{ItemName}". Items are applied
            // in the order they are added here.
            List<TemplateReplaceItem> templateItems = new List<TemplateReplaceItem>();

            templateItems.Add(new TemplateReplaceItem { ItemName = "site-keywords", ItemText = Application["PageKeywords"].ToString() });
            templateItems.Add(new TemplateReplaceItem { ItemName = "site-description", ItemText = Application["Pagede"].ToString() });
            templateItems.Add(new TemplateReplaceItem { ItemName = "service-phone", ItemText = UI.Phone });
            templateItems.Add(new TemplateReplaceItem { ItemName = "email", ItemText = Application["PageEmail"].ToString() });
            templateItems.Add(new TemplateReplaceItem { ItemName = "small-domain", ItemText = Application["PageUrl"].ToString().ToLower().Replace("http://", "") });
            templateItems.Add(new TemplateReplaceItem { ItemName = "domain", ItemText = Application["PageUrl"].ToString() });
            templateItems.Add(new TemplateReplaceItem { ItemName = "templatepath", ItemText = CompanyPath });
            templateItems.Add(new TemplateReplaceItem { ItemName = "sitename", ItemText = Application["PageTitle"].ToString() });
            templateItems.Add(new TemplateReplaceItem { ItemName = "sitenameF", ItemText = Application["PageTitleF"].ToString() });

            // Any default_style containing "Yellow" selects the yellow header CSS and logo; every
            // other style shares head.css and title.gif.
            string cssName = UI.default_style.Contains("Yellow") ? "head_Yellow.css" : "head.css";
            templateItems.Add(new TemplateReplaceItem { ItemName = "css", ItemText = cssName });

            string _logoPath = UI.default_style.Contains("Yellow") ? "../images/style_Yellow/title.gif" : "../images/title.gif";
            templateItems.Add(new TemplateReplaceItem { ItemName = "logopath", ItemText = _logoPath });

            string CompanyName = dr1["qyname"].ToString();
            // qyjj keeps its own markup; only CRLF pairs become <br>, and a lone LF stays as it
            // is.
            string CompanyInfo = dr1["qyjj"].ToString().Replace("\r\n", "<br>");
            // Non-Vip companies get an empty string, so the token simply disappears.
            templateItems.Add(new TemplateReplaceItem { ItemName = "vip-logo", ItemText = famous == BrivaNor.Model.Company.Account.Enums.FamousType.Vip ? "<img class=viplogo src=\"/CompanyHome/Content/images/vip_view.gif\" alt=\"vip会员\" />" : "" });
            // Both branches use the same image. Only the class attribute and the alt wording
            // differ, with the HTML-encoded name embedded in the alt text.
            templateItems.Add(new TemplateReplaceItem { ItemName = "pass-logo", ItemText = ispass == BrivaNor.Model.Company.Account.Enums.IsPastStatus.IsPast ? "<img class=athlogo src=\"/CompanyHome/Content/images/qyrz_pic1.gif\" alt=\"" + HttpUtility.HtmlEncode(CompanyName) + "是通过认证的企业\"/>" : "<img src=\"/CompanyHome/Content/images/qyrz_pic1.gif\" alt=\"" + HttpUtility.HtmlEncode(CompanyName) + "是未通过认证的企业\"/>" });
            templateItems.Add(new TemplateReplaceItem { ItemName = "company-name", ItemText = HttpUtility.HtmlEncode(CompanyName) });
            // company-name is HTML-encoded for markup, while company-name-encode is URL-encoded
            // for use in links.
            templateItems.Add(new TemplateReplaceItem { ItemName = "company-name-encode", ItemText = Server.UrlEncode(CompanyName) });
            templateItems.Add(new TemplateReplaceItem { ItemName = "company-industry", ItemText = GetDBSrtingData(dr1["TradeName"],"-") });
            templateItems.Add(new TemplateReplaceItem { ItemName = "company-person-num", ItemText = GetDBSrtingData(dr1["CompanySizeTypeName"],"-") });
            templateItems.Add(new TemplateReplaceItem { ItemName = "company-type", ItemText = GetDBSrtingData(dr1["CompanyTypeName"], "-") });
            // Only the text before the first space of the date string is kept, which drops the
            // time part of the formatted DateTime; "-" has no space and passes through unchanged.
            templateItems.Add(new TemplateReplaceItem { ItemName = "company-create-date", ItemText = GetDBSrtingData(dr1["qycltime"],"-").Split(' ')[0] });

            templateItems.Add(new TemplateReplaceItem { ItemName = "company-introduce", ItemText = CompanyInfo });

            // An empty qyimg stays "", and FileManage.ShowLogo decides what to show in that case.
            string logo = string.IsNullOrEmpty(dr1["qyimg"].ToString()) ? "" : dr1["qyimg"].ToString();
            templateItems.Add(new TemplateReplaceItem { ItemName = "company_logo", ItemText = FileManage.ShowLogo(logo) });

            string CompanyVideo = "";
            // Only the first matching Video row is read. A missing row and an unapproved video
            // both give the same no-video text; only Approved true produces player HTML sized 500
            // by 400.
            SqlDataReader rdVideo = MyDataReader("select VideoName,VideoUrl,Approved from Video where UserName='" + pname.Replace("'", "''") + "' and UserClass='企业'"); ;
            if (rdVideo.Read())
            {
                string playerUrl = rdVideo["VideoUrl"].ToString();
                if (Convert.ToBoolean(rdVideo["Approved"]))
                {
                    CompanyVideo = BrivaNor.BLL.CommonFunction.WebPage.Player.GetPlayerHtml("player", 500, 400, playerUrl);
                }
                else
                {
                    CompanyVideo = "暂无视频";
                }

            }
            else
            {
                CompanyVideo = "暂无视频";
            }

            // The reader is closed before the next queries open their own readers.
            rdVideo.Close();
            templateItems.Add(new TemplateReplaceItem { ItemName = "company-video", ItemText = CompanyVideo });
            string baidumap = "";
            string isshow = "";

            // ViewLxfs starts false, and each of the four checks below can only set it to true,
            // never back to false.
            bool ViewLxfs = false;
            // The check runs only when Showlxfs is "1". Access then needs isPast equal to "通过"
            // plus at least one of three things: baotimetype other than "普通服务", piczp equal to
            // "通过图招", or famous equal to "知企".
            if (Application["Showlxfs"].ToString() == "1")
            {
                using (SqlDataReader rd = MyDataReader("select t1.ispast, baotimetype, piczp, famous from Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t1.qyname='" + pname.Replace("'", "''") + "'"))
                {
                    if (rd.Read())
                    {
                        if (rd["baotimetype"].ToString() != "普通服务" || rd["piczp"].ToString() == "通过图招" || rd["famous"].ToString() == "知企")
                        {
                            if (rd["isPast"].ToString() == "通过")
                            {
                                ViewLxfs = true;
                            }
                        }
                    }
                }
            }

            // Administrators always see contact details.
            if (BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                ViewLxfs = true;
            }
            string PersonName = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();

            // A logged-in person with at least one WillJob row sees contact details. The name is
            // passed through StrEncode.FormatStr before it goes into the SQL text.
            if (!string.IsNullOrEmpty(PersonName))
            {
                string username = StrEncode.FormatStr(PersonName);
                if ((int)BrivaNor.Code.DbHelper.ExecuteScalar(CommandType.Text, "select count(id) from WillJob where pname='" + username + "'") > 0)
                {
                    ViewLxfs = true;
                }
            }

            string CompanyUser = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            // A logged-in company user sees contact details only on its own page. The FormatStr
            // output is compared with the qyname stored for this pname.
            if (!string.IsNullOrEmpty(CompanyUser))
            {
                string qyuname = StrEncode.FormatStr(CompanyUser);
                SqlDataReader dr = (SqlDataReader)BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text,"select qyname from Company_Login where qyname = '" + pname.Replace("'", "''") + "'");
                // If Company_Login has no row, Read returns false and the && stops before
                // dr["qyname"] is read.
                if (dr.Read() && qyuname == dr["qyname"].ToString())
                    ViewLxfs = true;
                dr.Close();
            }

            string ConTact = "";

            if (ViewLxfs)
            {
                ConTact += "<li><span>联 系 人</span>：" + HttpUtility.HtmlEncode(GetDBSrtingData(dr1["qylxr"],"-")) + "</li>";
                // ShoworDisable is a comma list of flags. Slot 0 equal to "s_lxdh" shows the
                // mobile, and slot 1 equal to "s_email" shows the email. For example, "s_lxdh,x"
                // shows the mobile and hides the email, while "" hides both.
                string b = dr1["ShoworDisable"].ToString();
                string phoneShow = "";
                if (b.Split(',')[0] == "s_lxdh")
                {
                    // Numbers are not written as text. They are Base64-encoded into a
                    // ShowPhone.aspx image URL, and the fixed line qycz is always shown this way
                    // whatever the flags say.
                    phoneShow = "<img src=\"/ascx/ShowPhone.aspx?value=" + BrivaNor.ascx.ShowPhone.EncodingToBase64(GetDBSrtingData(dr1["qylxmobile"], "-")) + "\" align=\"absbottom\" />";
                }
                else
                {
                    phoneShow = "该企业设置不公开该项";
                }
                ConTact += "<li><span>固　　话</span>：<img src=\"/ascx/ShowPhone.aspx?value=" + BrivaNor.ascx.ShowPhone.EncodingToBase64(GetDBSrtingData(dr1["qycz"],"-")) + "\" align=\"absbottom\" /></li>";
                ConTact += "<li><span>手　　机</span>：" + phoneShow + "</li>";
                string emailShow = "";
                // The Length test keeps index 1 in range when ShoworDisable has no comma.
                if (b.Split(',').Length > 1 && b.Split(',')[1] == "s_email")
                {
                    emailShow = "<img src=\"/ascx/ShowPhone.aspx?value=" + BrivaNor.ascx.ShowPhone.EncodingToBase64(GetDBSrtingData(dr1["qyemail"],"-")) + "\" align=\"absbottom\" />";
                }
                else
                {
                    emailShow = "该企业设置不公开该项";
                }
                ConTact += "<li><span>公司邮箱</span>：" + emailShow + "</li>";
                ConTact += "<li><span>公司网页</span>：" + HttpUtility.HtmlEncode(GetDBSrtingData(dr1["qyhttp"].ToString().Replace("http://", ""),"-")) + "</li>";
                ConTact += "<li><span>公司地址</span>：" + HttpUtility.HtmlEncode(GetDBSrtingData(dr1["qydizhi"],"-")) + "</li>";

                string mapKey = dr1["mapKey"].ToString();

                // The map is built only for visible contacts that have a mapKey; otherwise
                // company-map is replaced with "".
                if (!string.IsNullOrEmpty(mapKey))
                {
                    baidumap = "<div style=\"height:450px;width:670px;border:1px solid gray\" id=\"baidu_container\"></div>";
                    baidumap += "\r\n<script type=\"text/javascript\">";
                    baidumap += "\r\nvar map = new BMap.Map(\"baidu_container\");";
                    // The regex keeps only digits, dots, commas, minus signs and spaces, so
                    // "116.4,39.9" passes unchanged and any other characters are dropped before
                    // the value lands in the script.
                    baidumap += "\r\nvar point = new BMap.Point(" + Regex.Replace(mapKey, @"[^0-9.,\- ]", "") + ");";
                    baidumap += "\r\nvar marker = new BMap.Marker(point);   ";
                    baidumap += "\r\nvar label = new BMap.Label(\"点击查看详情\",{offset:new BMap.Size(20,-10)});";
                    baidumap += "\r\nmarker.setLabel(label);";
                    baidumap += "\r\nmap.centerAndZoom(point, 15);";
                    baidumap += "\r\nmap.addOverlay(marker);";
                    // The name is HTML-encoded and then JavaScript-string-encoded because it sits
                    // inside a double-quoted JS literal. The introduction is stripped by
                    // MyFormatnoHtml and shortened by FormatLeft to 120.
                    baidumap += "\r\nvar sContent =\"<h4 style='margin:0 0 5px 0;padding:0.2em 0'>" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(CompanyName)) + "</h4><img style='float:right;margin:4px' id='imgDemo' src='" + FileManage.ShowLogo(logo) + "' width='168' height='60' title='企业标志'/><p style='margin:0;line-height:1.5;font-size:13px;text-indent:2em'>" + HttpUtility.JavaScriptStringEncode(FormatLeft(MyFormatnoHtml(CompanyInfo), 120, 120)) + "</p></div>\"";
                    baidumap += "\r\nvar infoWindow = new BMap.InfoWindow(sContent);  // 创建信息窗口对象";
                    baidumap += "\r\n marker.addEventListener(\"click\", function () {";
                    baidumap += "\r\nthis.openInfoWindow(infoWindow);";
                    baidumap += "\r\n });    ";
                    baidumap += "\r\n</script>";
                }
            }
            else
            {
                // Without access, the contact block becomes a login and registration prompt, and
                // baidumap stays empty.
                ConTact = "提示：查看联系方式前, 请先在顶部登录, 或确认您完成了注册的三步骤. 如果您还不是会员, 请<a href=\"/Person/register\">免费注册</a>";
            }

            templateItems.Add(new TemplateReplaceItem { ItemName = "company-contact", ItemText = ConTact });
            templateItems.Add(new TemplateReplaceItem { ItemName = "company-map", ItemText = baidumap });

            //职位
            strSQL = "select a.[id],[qyname],[zpzw],isnull(zprs,0) as zprs,isnull(st.name,'面议') as Salary,isnull(ex.name,'') as ExperienceName,isnull(city1.name,'') + isnull(city.name,'') as FromCityName,a.[overtime],a.[uptime] from [invite_info] a ";
            strSQL += "left join FromTree city on a.zpfromid=city.id  ";
            strSQL += "left join FromTree city1 on city.pid=city1.id  ";
            strSQL += "left join ExperienceType ex on ex.id=a.ExperienceID ";
            strSQL += "left join SalaryType st on st.id=a.SalaryTypeID ";
            strSQL += " where a.qyname='" + pname.Replace("'", "''") + "' and a.zpzw<>'' order by uptime desc";

            DataTable jobDt = MyDataSet(strSQL, "t3").Tables[0];

            string zwlbhtml = "";
            // li3 and li1 stay null when there are no jobs, and String.Replace with a null value
            // removes their tokens.
            string li3 = null;
            string li1 = null;

            if (jobDt.Rows.Count == 0)
            {
                zwlbhtml = "<p>暂未发布招聘职位</p>";
            }
            else
            {
                // The table is a header row followed by one row per job, each linking to post.aspx
                // by pn and id.
                zwlbhtml = "\r\n<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\"><tr><th style=\"text-align: left; padding-left:35px;\">招聘职位</th><th>人数</th><th>薪资待遇</th><th>工作经验</th><th>工作地区</th><th>更新日期</th><th>投递简历</th></tr>";

                for (int i = 0; i < jobDt.Rows.Count; i++)
                {
                    zwlbhtml += "\r\n<tr>";
                    zwlbhtml += "<td style=\" width:300px; overflow: hidden; padding-left:35px;\"><a target=_blank href=\"/companyhome/post.aspx?pn=" + HttpUtility.UrlEncode(pname) + "&id=" + jobDt.Rows[i]["id"] + "\" title=\"" + HttpUtility.HtmlEncode(GetDBSrtingData(jobDt.Rows[i]["zpzw"],"-")) + "\">" + HttpUtility.HtmlEncode(GetDBSrtingData(jobDt.Rows[i]["zpzw"],"-"))+ "</a></td>";
                    // zprs is written as stored. uptime is shown as yyyy-MM-dd, or left blank when
                    // it is DBNull.
                    zwlbhtml += "<td align=\"center\">&nbsp;" + jobDt.Rows[i]["zprs"] + "</td><td align=\"center\">&nbsp;" + GetDBSrtingData(jobDt.Rows[i]["Salary"],"-") + "</td><td align=\"center\">&nbsp;" + GetDBSrtingData(jobDt.Rows[i]["ExperienceName"],"-") + "</td><td align=\"center\">&nbsp;" + GetDBSrtingData(jobDt.Rows[i]["FromCityName"],"-") + "</td><td align=\"center\">" + ((jobDt.Rows[i]["uptime"] is DBNull) ? "" : Convert.ToDateTime(jobDt.Rows[i]["uptime"]).ToString("yyyy-MM-dd")) + "</td>";
                    zwlbhtml += "<td align=\"center\"><a target=_blank href=\"/companyhome/post.aspx?pn=" + HttpUtility.UrlEncode(pname) + "&id=" + jobDt.Rows[i]["id"] + "\" title=\"" + HttpUtility.HtmlEncode(GetDBSrtingData(jobDt.Rows[i]["zpzw"],"-")) + "\"><img src=\"/CompanyHome/Template/Company/default/content/images/listbtn.gif\"></a></td></tr>";
                }
                zwlbhtml += "\r\n</table>";

                // li3 is a three-column list at 33% width with titles cut by FormatLeft to 10. li1
                // below is one column with titles cut by FormatLeft2 to 6. The full title stays in
                // the title attribute in both.
                li3 = "<ul style='list-style:none; width:100%; float:left;'>";

                foreach (DataRow row in jobDt.Rows)
                {
                    li3 += "<li style='float:left; width:33%; height:24px; overflow:hidden; padding:6px auto;'><a href='/companyhome/post.aspx?pn=" + HttpUtility.UrlEncode(pname) + "&id=" + row["id"] + "'  title='" + HttpUtility.HtmlEncode(GetDBSrtingData(row["zpzw"],"-")) + "'>" + HttpUtility.HtmlEncode(FormatLeft(GetDBSrtingData(row["zpzw"],"-"), 10, 10)) + "</a> [ " + GetDBSrtingData(row["FromCityName"],"-") + " ]</li>";
                }

                li3 += "</ul>";

                li1 = "<ul style='list-style:none'>";
                foreach (DataRow row in jobDt.Rows)
                {
                    li1 += "<li style='padding:2px auto;'><a href='/companyhome/post.aspx?pn=" + HttpUtility.UrlEncode(pname) + "&id=" + row["id"] + "'  title='" + HttpUtility.HtmlEncode(GetDBSrtingData(row["zpzw"], "-")) + "'>" + HttpUtility.HtmlEncode(FormatLeft2(GetDBSrtingData(row["zpzw"], "-"), 6, 6)) + "</a> [ " + GetDBSrtingData(row["FromCityName"], "-") + " ]</li>";
                }

                li1 += "</ul>";
            }
            templateItems.Add(new TemplateReplaceItem { ItemName = "jobs", ItemText = zwlbhtml });
            templateItems.Add(new TemplateReplaceItem { ItemName = "jobsli-3", ItemText = li3 });
            templateItems.Add(new TemplateReplaceItem { ItemName = "jobsli", ItemText = li1 });


            // When the custom branch below finds "<html>" in TemplateFloder, this raw value is the
            // template as it is.
            string _temptext = dr1["TemplateFloder"].ToString();

            //如果是自定义模板，则用SEO版本
            if (GetDBSrtingData(dr1["Company_Skin_ID"],"").Length > 7 && !string.IsNullOrEmpty(GetDBSrtingData(dr1["TemplateFloder"],"")))
            {
                if (!dr1["TemplateFloder"].ToString().Contains("<html>"))
                {
                    System.IO.StreamReader sr = new StreamReader(Server.MapPath("~/Config/CompanyTemplateSEO.txt"), Encoding.Default);
                    // The wrapper is the CompanyTemplateSEO.txt header, then the stored markup,
                    // then a footer. The footer itself contains {small-domain} and {sitenameF},
                    // which the loop below fills in.
                    _temptext = sr.ReadToEnd() + GetDBSrtingData(dr1["TemplateFloder"], "-") + "<div style='clear:both;'></div><div align='center' class='tmpfoot'>未经{small-domain} 允许，不得转载本网站之所有招聘信息及作品。{sitenameF} 版权所有</div></body></html>";
                    sr.Close();
                }
            }
            else
            {
                // Non-custom pages read template.htm from the folder chosen earlier.
                _temptext = ReadTextFile(Server.MapPath("~" + CompanyPath + "/template.htm"));
            }

            // Tokens are replaced in list order, so a later item's token that appears inside text
            // inserted by an earlier item is also replaced.
            foreach (TemplateReplaceItem item in templateItems)
            {
                _temptext = _temptext.Replace("{" + item.ItemName + "}", item.ItemText);
            }

            Response.Write(_temptext);
        }

        #region 方法集
        /// <summary>
        /// 读文本文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string ReadTextFile(string path)
        {
            // The file is opened read-only, so a missing file throws. The reader uses
            // StreamReader's default UTF-8 decoding with BOM detection, and it is closed before
            // the stream.
            string rvalue = "";
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(fs);
            reader.BaseStream.Seek(0, SeekOrigin.Begin);
            rvalue = reader.ReadToEnd();
            reader.Close();
            fs.Close();
            return rvalue;
        }

        /// <summary>
        /// Returns Default for null, for DBNull (whose ToString is ""), and for whitespace-only
        /// text; anything else comes back trimmed. For example, "  abc " gives "abc" and "   "
        /// gives "-".
        /// </summary>
        private string GetDBSrtingData(object o, string Default)
        {
            if (o == null)
                return Default;
            string tmp = o.ToString().Trim();
            if (tmp == "")
                return Default;

            return tmp;
        }
        #endregion
    }
}
