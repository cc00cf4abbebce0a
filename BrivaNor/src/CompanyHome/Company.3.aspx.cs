/*
 * Renders a company's public home page on the first, non-postback request for the "pn" name. It
 * adds one to the company's view count, then loads its profile row with joined lookup names. It
 * builds a list of name/value pairs from site settings, profile fields, the video, contact
 * details, a map and three job-list layouts. It then picks the template text, either markup stored
 * on the company row or a template.htm file. Each "{name}" token in that text is replaced with its
 * value, and the result is written as the whole response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BrivaNor.BLL.Config;
using BrivaNor.Code;

namespace BrivaNor.CompanyHome
{
    /// <summary>
    /// Helpers such as q, MysqlExecute, MyDataSet, MyDataReader, JsWindows, FormatLeft and
    /// FormatLeft2 are called unqualified, so they come from Class1 or its bases.
    /// </summary>
    public class Company : Class1
    {
        /// <summary>
        /// All work happens only on the first request; a postback writes nothing from here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string pname = q("pn");

            if (!IsPostBack)
            {
                // Redirect with endResponse true ends the request, so Operate and OutPutHTML never
                // run with an empty name.
                if (string.IsNullOrEmpty(pname))
                {
                    Response.Redirect("~/", true);
                }

                // The view count is increased before OutPutHTML runs, so it also goes up when
                // OutPutHTML only shows an alert for a missing or unapproved company.
                Operate(pname);
                OutPutHTML(pname);
            }
        }

        private void Operate(string pname)
        {
            // Single quotes are doubled so the name stays inside the SQL literal; an unknown name
            // simply updates zero rows.
            MysqlExecute("update [Company_Basemeans] set qylookcount=qylookcount+1 where pname='" + pname.Replace("'", "''") + "'");
        }

        private void OutPutHTML(string pname)
        {
            // Any output buffered so far is discarded, so the body consists of the template text
            // written at the end.
            Response.Clear();
            // This quote-doubled name is reused in every later query built from pname.
            string sqlPname = pname.Replace("'", "''");
            //读取公司表与会员表关联数据
            string strSql = "select a.*, b.Company_Skin_ID,b.Title as SkinName,b.TemplateFloder,cs.name as CompanySizeTypeName,tt.name as TradeName,ct.name as CompanyTypeName ";
            strSql += "\r\n from Company_Basemeans a ";
            strSql += "\r\n left join Company_Skin b on a.Company_Skin_ID=b.Company_Skin_ID  ";
            strSql += "\r\n left join CompanySizeType cs on cs.id=a.CompanySizeTypeID  ";
            strSql += "\r\n left join CompanyType ct on ct.id=a.CompanyTypeID  ";
            strSql += "\r\n left join TradeTree tt on tt.id=a.tradeid  ";
            // Left joins keep the company row even when the skin or a lookup row is missing; those
            // columns are then DBNull, which GetDBSrtingData turns into its default.
            strSql += "\r\n where pname='" + sqlPname + "'";

            DataTable dt = MyDataSet(strSql, "t1").Tables[0];
            
            // With no profile row, JsWindows shows the message and nothing is written from the
            // template.
            if (dt.Rows.Count == 0)
            {
                JsWindows("该企业未填写任何资料","/");
                return;
            }

            // If several rows share the pname, only the first is used.
            DataRow dr = dt.Rows[0];
            // The isPast and famous columns are read as integers and cast to the enums used for
            // the checks below.
            var isPastStatus = (BrivaNor.Model.Company.Account.Enums.IsPastStatus)Convert.ToInt32(dr["isPast"]);
            var famousType = (BrivaNor.Model.Company.Account.Enums.FamousType)Convert.ToInt32(dr["famous"]);

            // Unapproved companies are hidden only when the isPastShow setting equals "不显示"; with
            // any other setting they are shown.
            if (Application["isPastShow"].ToString()== "不显示" && isPastStatus != BrivaNor.Model.Company.Account.Enums.IsPastStatus.通过)
            {
                JsWindows("该企业未通过审核，企业信息暂不可查看，请等待管理员进行审核。","/");
                return;
            }

            string templatepath = "";
            // An empty TemplateFloder falls back to the default template folder. The same column
            // is read again below as template markup when a skin id is set.
            if (!string.IsNullOrEmpty(dr["TemplateFloder"].ToString()))
            {
                templatepath = dr["TemplateFloder"].ToString();
            }
            else
            {
                templatepath = "/CompanyHome/Template/Company/default";
            }

            UIConfig config = new UIConfig();

            // Each item's ItemName becomes a "{ItemName}" token that the loop at the end replaces
            // with ItemText.
            List<TemplateReplaceItem> prams = new List<TemplateReplaceItem>();

            //企业福利
            string fuli = Company_Class.Bztx_NoFont(pname);

            //企业福利
            prams.Add(new TemplateReplaceItem() { ItemName = "fuli", ItemText = fuli });

            string tpPath = templatepath;
            
            prams.Add(new TemplateReplaceItem() { ItemName = "site-keywords", ItemText = Application["PageKeywords"].ToString() });
            prams.Add(new TemplateReplaceItem() { ItemName = "site-description", ItemText = Application["Pagede"].ToString() });
            prams.Add(new TemplateReplaceItem() { ItemName = "service-phone", ItemText = config.Phone });
            prams.Add(new TemplateReplaceItem() { ItemName = "email", ItemText = Application["PageEmail"].ToString() });
            prams.Add(new TemplateReplaceItem() { ItemName = "small-domain", ItemText = Application["PageUrl"].ToString().ToLower().Replace("http://", "") });
            prams.Add(new TemplateReplaceItem() { ItemName = "domain", ItemText = Application["PageUrl"].ToString() });
            prams.Add(new TemplateReplaceItem() { ItemName = "templatepath", ItemText = tpPath });
            prams.Add(new TemplateReplaceItem() { ItemName = "sitename", ItemText = Application["PageTitle"].ToString() });
            prams.Add(new TemplateReplaceItem() { ItemName = "sitenameF", ItemText = Application["PageTitleF"].ToString() });
            //判断应用什么样的CSS样式
            string cssstr = config.default_style.Contains("Yellow") ? "head_Yellow.css" : "head.css";
            // The stylesheet and, below, the logo path both depend only on whether default_style
            // contains "Yellow".
            prams.Add(new TemplateReplaceItem() { ItemName = "css", ItemText = cssstr });
            //图片logo路径
            string logopath = config.default_style.Contains("Yellow") ? "../images/style_Yellow/title.gif" : "../images/title.gif";
            prams.Add(new TemplateReplaceItem() { ItemName = "logopath", ItemText = logopath });

            string qyname = dr["qyname"].ToString();
            // Only CRLF pairs become <br>; a lone "\n" is left as it is.
            string qyjj = dr["qyjj"].ToString().Replace("\r\n", "<br>");

            //vip-logo
            prams.Add(new TemplateReplaceItem() { ItemName = "vip-logo", ItemText = famousType == BrivaNor.Model.Company.Account.Enums.FamousType.知企 ? "<img class=viplogo src=\"/CompanyHome/Content/images/vip_view.gif\" alt=\"vip会员\" />" : "" });
            //pass-logo
            prams.Add(new TemplateReplaceItem() { ItemName = "pass-logo", ItemText = isPastStatus == BrivaNor.Model.Company.Account.Enums.IsPastStatus.通过 ? "<img class=athlogo src=\"/CompanyHome/Content/images/qyrz_pic1.gif\" alt=\"" + qyname + "是通过认证的企业\"/>" : "<img src=\"/CompanyHome/Content/images/qyrz_pic1.gif\" alt=\"" + qyname + "是未通过认证的企业\"/>" });
            //company-name
            prams.Add(new TemplateReplaceItem() { ItemName = "company-name", ItemText = qyname });
            // The URL-encoded copy is for templates that put the name into a link.
            prams.Add(new TemplateReplaceItem() { ItemName = "company-name-encode", ItemText = Server.UrlEncode(qyname) });
            //company-industry
            prams.Add(new TemplateReplaceItem() { ItemName = "company-industry", ItemText = GetDBSrtingData(dr["TradeName"], "-") });
            //company-person-num
            prams.Add(new TemplateReplaceItem() { ItemName = "company-person-num", ItemText = GetDBSrtingData(dr["CompanySizeTypeName"], "-") });
            //company-type
            prams.Add(new TemplateReplaceItem() { ItemName = "company-type", ItemText = GetDBSrtingData(dr["CompanyTypeName"], "-") });
            //company-create-date
            prams.Add(new TemplateReplaceItem() { ItemName = "company-create-date", ItemText = GetDBSrtingData(dr["qycltime"], "-").Split(' ')[0] });
            //company-introduce
            prams.Add(new TemplateReplaceItem() { ItemName = "company-introduce", ItemText = qyjj });
            //company-logo
            string qyimg = string.IsNullOrEmpty(dr["qyimg"].ToString()) ? "" : dr["qyimg"].ToString();
            // ShowLogo receives an empty string when the company has no logo.
            prams.Add(new TemplateReplaceItem() { ItemName = "company_logo", ItemText = BrivaNor.BLL.Company.FileManage.ShowLogo(qyimg) });
            //视频

            string video = "";
            // Only the first Video row is read. A missing row and an unapproved video both give
            // "暂无视频"; an approved one gets a 500 by 400 player.
            SqlDataReader reader = MyDataReader("select VideoName,VideoUrl,Approved from Video where UserName='" + sqlPname + "' and UserClass='企业'");
            if (reader.Read())
            {
                string vds = reader["VideoUrl"].ToString();

                bool yesOrNo = Convert.ToBoolean(reader["Approved"]);
                if (yesOrNo == true)
                {
                    video = BrivaNor.BLL.CommonFunction.WebPage.Player.GetPlayerHtml("player", 500, 400, vds);
                }
                else
                {
                    video = "暂无视频";
                }
            }
            else
            {
                video = "暂无视频";
            }
            // The video reader is closed before the contact checks open their own readers.
            reader.Close();
            prams.Add(new TemplateReplaceItem() { ItemName = "company-video", ItemText = video });

            //company-contact
            string qycontent = "";
            bool checkmcount = false;
            string h_result = "";
            string s_result = "";
            // checkmcount starts false, and four independent checks can only set it to true; none
            // resets it. Those checks are: this setting plus a qualifying service, an admin, a job
            // seeker with a WillJob row, and the viewed company itself.
            if (Application["Showlxfs"].ToString() == "1")
            {
                //判断企业是否认证
                using (SqlDataReader reader2 = MyDataReader("select t1.ispast, baotimetype, piczp, famous from Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t1.qyname='" + sqlPname + "'"))
                {
                    // isPast must be "通过" and at least one other condition must hold. For example,
                    // baotimetype "普通服务", famous "知企" and isPast "通过" passes, while the same row
                    // with isPast set to anything else fails.
                    if (reader2.Read())
                    {
                        //企业经过认证，才能公开联系方式
                        if ((reader2["baotimetype"].ToString() != "普通服务" || reader2["piczp"].ToString() == "通过图招" || reader2["famous"].ToString() == "知企") && reader2["isPast"].ToString() == "通过")
                        {
                            checkmcount = true;
                        }
                    }
                }
            }

            //管理员允许查看联系方式
            if (BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                checkmcount = true;
            }

            //判断是否普通人才，如果是,允许查看企业联系方式
            string personname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();

            // Only a logged-in person is checked; the name goes through FormatStr before being put
            // into the query.
            if (!string.IsNullOrEmpty(personname))
            {
                string strName = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(personname);
                //普通人才 查人才库
                int count = (int)BrivaNor.Code.DbHelper.ExecuteScalar(CommandType.Text, "select count(id) from WillJob where pname='" + strName + "'");
                if (count > 0)
                {
                    checkmcount = true;
                }
            }

            //如果是本企业查看，允许查看
            string companyName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            if (!string.IsNullOrEmpty(companyName))
            {
                string strName = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(companyName);
                // The lookup uses the viewed page's name, so the match below holds only when the
                // logged-in company is the one being viewed.
                SqlDataReader dr1 = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select qyname from Company_Login where qyname = '" + sqlPname + "'");//企业
                if (dr1.Read())
                {
                    if (strName == dr1["qyname"].ToString())
                    {
                        checkmcount = true;
                    }
                }
                dr1.Close();
            }


            // Phone, landline and email are sent as image URLs to ShowPhone.aspx carrying a Base64
            // value, not as page text.
            if (checkmcount)
            {
                qycontent += "<li><span>联 系 人</span>：" + HttpUtility.HtmlEncode(GetDBSrtingData(dr["qylxr"], "-")) + "</li>";

                //手机号码
                string show_orno = dr["ShoworDisable"].ToString();
                string shouji = "";
                // ShoworDisable is a comma list. "s_lxdh,s_email" shows both mobile and email,
                // ",s_email" hides the mobile, and "s_lxdh" alone has length 1, so the email is
                // hidden.
                if (show_orno.Split(',')[0] == "s_lxdh")
                {
                    shouji = "<img src=\"/ascx/ShowPhone.aspx?value=" + BrivaNor.ascx.ShowPhone.EncodingToBase64(GetDBSrtingData(dr["qylxmobile"], "-")) + "\" align=\"absbottom\" />";
                }
                else
                {
                    shouji = "该企业设置不公开该项";
                }

                // The landline is not checked against ShoworDisable; it is always included once
                // contact details are allowed.
                qycontent += "<li><span>固　　话</span>：<img src=\"/ascx/ShowPhone.aspx?value=" + BrivaNor.ascx.ShowPhone.EncodingToBase64(GetDBSrtingData(dr["qycz"], "-")) + "\" align=\"absbottom\" /></li>";
                qycontent += "<li><span>手　　机</span>：" + shouji + "</li>";

                string email = "";
                if (show_orno.Split(',').Length > 1 && show_orno.Split(',')[1] == "s_email")
                {
                    email = "<img src=\"/ascx/ShowPhone.aspx?value=" + BrivaNor.ascx.ShowPhone.EncodingToBase64(GetDBSrtingData(dr["qyemail"], "-")) + "\" align=\"absbottom\" />";
                }
                else
                {
                    email = "该企业设置不公开该项";
                }
                qycontent += "<li><span>公司邮箱</span>：" + email + "</li>";
                qycontent += "<li><span>公司网页</span>：" + HttpUtility.HtmlEncode(GetDBSrtingData(dr["qyhttp"].ToString().Replace("http://", ""), "-")) + "</li>";
                qycontent += "<li><span>公司地址</span>：" + HttpUtility.HtmlEncode(GetDBSrtingData(dr["qydizhi"], "-")) + "</li>";
                string mapKey = dr["mapKey"].ToString();
                // The map is built only when contact details are allowed and mapKey is set;
                // otherwise s_result stays empty and the {company-map} token is removed.
                if (!string.IsNullOrEmpty(mapKey))
                {
                    s_result = "<div style=\"height:450px;width:670px;border:1px solid gray\" id=\"baidu_container\"></div>";

                    s_result += "\r\n<script type=\"text/javascript\">";

                    // The script expects a BMap global and an element with id baidu_container,
                    // which the div above provides.
                    s_result += "\r\nvar map = new BMap.Map(\"baidu_container\");";
                    // Everything except digits, dots, commas, minus signs and whitespace is
                    // removed. "116.40,39.91" passes unchanged, while "116.40,39.91;" loses the
                    // ";".
                    s_result += "\r\nvar point = new BMap.Point(" + Regex.Replace(mapKey, @"[^0-9.,\-\s]", "") + ");";
                    s_result += "\r\nvar marker = new BMap.Marker(point);   ";

                    s_result += "\r\nvar label = new BMap.Label(\"点击查看详情\",{offset:new BMap.Size(20,-10)});";
                    s_result += "\r\nmarker.setLabel(label);";

                    s_result += "\r\nmap.centerAndZoom(point, 15);";
                    s_result += "\r\nmap.addOverlay(marker);";
                    // The company name is HTML-encoded and then JavaScript-encoded to fit inside
                    // the double-quoted sContent string. The introduction goes through
                    // MyFormatnoHtml and FormatLeft with 120 before JavaScript encoding.
                    s_result += "\r\nvar sContent =\"<h4 style='margin:0 0 5px 0;padding:0.2em 0'>" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(qyname)) + "</h4><img style='float:right;margin:4px' id='imgDemo' src='" + BrivaNor.BLL.Company.FileManage.ShowLogo(qyimg) + "' width='168' height='60' title='企业标志'/><p style='margin:0;line-height:1.5;font-size:13px;text-indent:2em'>" + HttpUtility.JavaScriptStringEncode(FormatLeft(MyFormatnoHtml(qyjj), 120, 120)) + "</p></div>\"";
                    s_result += "\r\nvar infoWindow = new BMap.InfoWindow(sContent);  // 创建信息窗口对象";

                    s_result += "\r\n marker.addEventListener(\"click\", function () {";

                    s_result += "\r\nthis.openInfoWindow(infoWindow);";
                    s_result += "\r\n });    ";
                    s_result += "\r\n</script>";
                }
            }
            else
            {
                // Without permission this hint replaces the whole contact block.
                qycontent = "提示：查看联系方式前, 请先在顶部登录, 或确认您完成了注册的三步骤. 如果您还不是会员, 请<a href=\"/Person/register\">免费注册</a>";
            }

            //联系方式信息
            h_result = qycontent;

            prams.Add(new TemplateReplaceItem() { ItemName = "company-contact", ItemText = h_result });
            prams.Add(new TemplateReplaceItem() { ItemName = "company-map", ItemText = s_result });

            //招聘职位列表
            strSql = "select a.[id],[qyname],[zpzw],isnull(zprs,0) as zprs,isnull(st.name,'面议') as Salary,isnull(ex.name,'') as ExperienceName,isnull(city1.name,'') + isnull(city.name,'') as FromCityName,a.[overtime],a.[uptime] from [invite_info] a ";
            // FromTree is joined twice, for the city and its parent, and the two names are
            // concatenated parent first. A missing salary type shows "面议".
            strSql += "left join FromTree city on a.zpfromid=city.id  ";
            strSql += "left join FromTree city1 on city.pid=city1.id  ";
            strSql += "left join ExperienceType ex on ex.id=a.ExperienceID ";
            strSql += "left join SalaryType st on st.id=a.SalaryTypeID ";
            // Jobs with an empty zpzw are skipped, and the newest uptime comes first.
            strSql += " where a.qyname='" + sqlPname + "' and a.zpzw<>'' order by uptime desc";
            DataTable dt2 = MyDataSet(strSql, "t3").Tables[0];
            string jobs = ""; //职位列表
            // Both lists stay null when there are no jobs; String.Replace with a null value
            // removes their tokens from the template.
            string jobslist = null; //职位列表
            string jobslist1 = null; //职位列表
            if (dt2.Rows.Count == 0)
            {
                jobs = "<p>暂未发布招聘职位</p>";
            }
            else
            {
                #region Web风格
                // The same rows are rendered three ways: this table, a three-per-line list and a
                // single-column list.
                jobs = "\r\n<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\"><tr><th style=\"text-align: left; padding-left:35px;\">招聘职位</th><th>人数</th><th>薪资待遇</th><th>工作经验</th><th>工作地区</th><th>更新日期</th><th>投递简历</th></tr>";

                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    jobs += "\r\n<tr>";
                    jobs += "<td style=\" width:300px; overflow: hidden; padding-left:35px;\"><a target=_blank href=\"/companyhome/post.aspx?pn=" + HttpUtility.UrlEncode(pname) + "&id=" + dt2.Rows[i]["id"] + "\" title=\"" + HttpUtility.HtmlEncode(GetDBSrtingData(dt2.Rows[i]["zpzw"], "-")) + "\">" + HttpUtility.HtmlEncode(GetDBSrtingData(dt2.Rows[i]["zpzw"], "-")) + "</a></td>";
                    // A DBNull uptime leaves the date cell empty; otherwise it is formatted as
                    // yyyy-MM-dd.
                    jobs += "<td align=\"center\">&nbsp;" + dt2.Rows[i]["zprs"].ToString() + "</td><td align=\"center\">&nbsp;" + GetDBSrtingData(dt2.Rows[i]["Salary"], "-") + "</td><td align=\"center\">&nbsp;" + GetDBSrtingData(dt2.Rows[i]["ExperienceName"], "-") + "</td><td align=\"center\">&nbsp;" + GetDBSrtingData(dt2.Rows[i]["FromCityName"], "-") + "</td><td align=\"center\">" + (dt2.Rows[i]["uptime"] is DBNull ? "" : Convert.ToDateTime(dt2.Rows[i]["uptime"]).ToString("yyyy-MM-dd")) + "</td>";
                    jobs += "<td align=\"center\"><a target=_blank href=\"/companyhome/post.aspx?pn=" + HttpUtility.UrlEncode(pname) + "&id=" + dt2.Rows[i]["id"] + "\" title=\"" + HttpUtility.HtmlEncode(GetDBSrtingData(dt2.Rows[i]["zpzw"], "-")) + "\"><img src=\"/CompanyHome/Template/Company/default/content/images/listbtn.gif\"></a></td></tr>";
                }
                jobs += "\r\n</table>";
                #endregion


                #region 黄页风格
                jobslist = @"<ul style='list-style:none; width:100%; float:left;'>";

                foreach (DataRow dr2 in dt2.Rows)
                {
                    // A width of 33% puts three items on a line. The visible title is passed
                    // through FormatLeft with 10, while the title attribute keeps the full text.
                    jobslist += "<li style='float:left; width:33%; overflow:hidden; padding:6px auto;'><a href='/companyhome/post.aspx?pn=" + HttpUtility.UrlEncode(pname) + "&id=" + dr2["id"] + "'  title='" + HttpUtility.HtmlEncode(GetDBSrtingData(dr2["zpzw"], "-")) + "'>" + HttpUtility.HtmlEncode(FormatLeft(GetDBSrtingData(dr2["zpzw"], "-"), 10, 10)) + "</a> [ " + GetDBSrtingData(dr2["FromCityName"], "-") + " ]</li>";
                }
                jobslist += @"</ul>";


                jobslist1 = @"<ul style='list-style:none'>";

                foreach (DataRow dr2 in dt2.Rows)
                {
                    // This single-column list uses FormatLeft2 with 30 instead of FormatLeft with
                    // 10.
                    jobslist1 += "<li style='padding:2px auto;'><a href='/companyhome/post.aspx?pn=" + HttpUtility.UrlEncode(pname) + "&id=" + dr2["id"] + "'  title='" + HttpUtility.HtmlEncode(GetDBSrtingData(dr2["zpzw"], "-")) + "'>" + HttpUtility.HtmlEncode(FormatLeft2(GetDBSrtingData(dr2["zpzw"], "-"), 30, 30)) + "</a> [ " + GetDBSrtingData(dr2["FromCityName"], "-") + " ]</li>";
                }
                jobslist1 += @"</ul>";
                #endregion
            }

            prams.Add(new TemplateReplaceItem() { ItemName = "jobs", ItemText = jobs });
            prams.Add(new TemplateReplaceItem() { ItemName = "jobsli-3", ItemText = jobslist });
            prams.Add(new TemplateReplaceItem() { ItemName = "jobsli", ItemText = jobslist1 });

            // If neither branch below replaces it, the stored TemplateFloder text containing
            // "<html>" is used as the whole page.
            string HTML = dr["TemplateFloder"].ToString();
            
            // A stored template is used only when the skin id text is longer than 7 characters and
            // TemplateFloder is non-empty. For example, a skin id of "12" has length 2, so
            // template.htm is read from templatepath instead.
            if (GetDBSrtingData(dr["Company_Skin_ID"], "").Length > 7 && !string.IsNullOrEmpty(GetDBSrtingData(dr["TemplateFloder"], "")))
            {
                if (!dr["TemplateFloder"].ToString().Contains("<html>")) //如果企业模板包含（<html>）标签代表企业已应用新的拖动模板
                {
                    // Encoding.Default is the system's ANSI code page, so the SEO header file is
                    // read in that encoding.
                    System.IO.StreamReader SR = new System.IO.StreamReader(Server.MapPath("~/Config/CompanyTemplateSEO.txt"), System.Text.Encoding.Default);
                    // The footer contains {small-domain} and {sitenameF}, which are filled in
                    // because the replacement loop runs after this.
                    HTML = @SR.ReadToEnd() + GetDBSrtingData(dr["TemplateFloder"], "-") + @"<div style='clear:both;'></div><div align='center' class='tmpfoot'>未经{small-domain} 允许，不得转载本网站之所有招聘信息及作品。{sitenameF} 版权所有</div></body></html>";
                    SR.Close();
                }
            }
            else
            {
                HTML = ReadTextFile(Server.MapPath("~" + templatepath + "/template.htm"));
            }

            // Each token is replaced everywhere in list order; braces whose names are not in the
            // list stay as literal text.
            foreach (var value in prams)
            {
                HTML = HTML.Replace("{" + value.ItemName + "}", value.ItemText);
            }

            Response.Write(HTML);
        }

        /// <summary>
        /// Reads a whole file as text with StreamReader's default encoding handling. A missing file
        /// makes the FileStream constructor throw.
        /// </summary>
        public static string ReadTextFile(string path)
        {
            string str = "";
            System.IO.FileStream stream = new System.IO.FileStream(path,
            System.IO.FileMode.Open, System.IO.FileAccess.Read);

            System.IO.StreamReader reader = new System.IO.StreamReader(stream);
            reader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            str = reader.ReadToEnd();
            reader.Close();
            stream.Close();
            return str;
        }

        /// <summary>
        /// Turns a database value into trimmed text and falls back to Default for null or blank
        /// values. DBNull.ToString() is "", so DBNull also gives Default, and "  abc " gives "abc".
        /// </summary>
        private string GetDBSrtingData(object o, string Default)
        {
            if (o == null)
            {
                return Default;
            }
            string str = o.ToString().Trim();
            if (str == "")
            {
                return Default;
            }
            return str;
        }
    }
}
