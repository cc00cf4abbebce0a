/*
 * Renders a mobile company profile for the company name given as 'pn'. On first load it bumps the
 * company's view counter. OutPutHTML then loads the profile row with its skin, size, trade and
 * type names, binds it and decides whether contact details may be shown. It builds the Contact and
 * map HTML fields and binds the company's ten newest posts. A missing name redirects to the mobile
 * root, and a missing or unapproved profile hands a message to JsWindows and stops; postbacks do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.Config;
using BrivaNor.Code;
using BrivaNor.Model.Company.Account;
using Enums = BrivaNor.Model.Company.Account.Enums;
using BrivaNor.BLL.Person;
using BrivaNor.ascx;
using System.Data.SqlClient;

namespace BrivaNor.M.Post
{
    public partial class Company : Page_Base
    {
        /// <summary>
        /// HTML fragment: either the contact list items built from the profile row or a
        /// register-and-login prompt.
        /// </summary>
        public string Contact = "";
        /// <summary>
        /// Map markup and script; stays empty unless contact details are shown and the profile has
        /// a map key.
        /// </summary>
        public string map = "";
        public string company_name = "";

        //初始化数据 及 权限控制
        protected void Page_Load(object sender, EventArgs e)
        {
            // The formatted value is the one concatenated into every query on this page.
            string qy_pname = BLL.CommonFunction.Str.StrEncode.FormatStr(q("pn"));
            if (!IsPostBack)//加载模板
            {
                if (string.IsNullOrEmpty(qy_pname))
                {
                    // Redirect with endResponse true stops the request, so Operate and OutPutHTML
                    // never see an empty name.
                    Response.Redirect("~/m", true);
                }
                // Runs before the profile lookup, so the counter update also runs for a name with
                // no profile, where it matches no rows.
                Operate(qy_pname);

                OutPutHTML(qy_pname);
            }

        }
        //一些程序运行完成后进行的操作
        private void Operate(string pname)
        {
            MysqlExecute("update [Company_Basemeans] set qylookcount=qylookcount+1 where pname='" + pname + "'");

        }
        private void OutPutHTML(string pname)
        {

            // Discards any output buffered so far before the page is built.
            Response.Clear();
            string sqlstr = "select a.*, b.Company_Skin_ID,b.Title as SkinName,b.TemplateFloder,cs.name as CompanySizeTypeName,tt.name as TradeName,ct.name as CompanyTypeName ";
            sqlstr += "\r\n from Company_Basemeans a ";
            sqlstr += "\r\n left join Company_Skin b on a.Company_Skin_ID=b.Company_Skin_ID  ";
            sqlstr += "\r\n left join CompanySizeType cs on cs.id=a.CompanySizeTypeID  ";
            sqlstr += "\r\n left join CompanyType ct on ct.id=a.CompanyTypeID  ";
            sqlstr += "\r\n left join TradeTree tt on tt.id=a.tradeid  ";
            sqlstr += "\r\n where pname='" + pname + "'";

            DataTable myDataTable = MyDataSet(sqlstr, "t1").Tables[0];
            // With no profile row the method returns before binding anything, leaving Contact and
            // map empty.
            if (myDataTable.Rows.Count == 0)
            {
                JsWindows("该企业未填写任何资料", "/m");
                return;
            }

            DataRow theRow = myDataTable.Rows[0];//取得企业资料

            Enums.IsPastStatus vIsPast = (Enums.IsPastStatus)Convert.ToInt32(theRow["isPast"]);
            int famous = Convert.ToInt32(theRow["famous"]);
            // Only the setting value 不显示 hides companies whose status is not Processed; with any
            // other setting every company is shown whatever its isPast status.
            if (Application["isPastShow"].ToString() == "不显示" && vIsPast != Enums.IsPastStatus.Processed)
            {
                JsWindows("该企业未通过审核，企业信息暂不可查看，请等待管理员进行审核。", "/");
                return;
            }
            new UIConfig();


            #region 模板替换

            //模板替换结构
            List<TemplateReplaceItem> TemplateReplaceList = new List<TemplateReplaceItem>();
            //模板操作替换
            this.rp_company_details.DataSource = myDataTable;
            this.rp_company_details.DataBind();
            company_name = theRow["qyname"].ToString();

            string qiyejianjie = theRow["qyjj"].ToString().Replace("\r\n", "<br>");
            string qiyelogo = "";
            if (!string.IsNullOrEmpty(theRow["qyimg"].ToString()))
            {
                qiyelogo = theRow["qyimg"].ToString();
            }
            #endregion
            #region 联系方式
            // ShowTel starts false and each check below can only set it to true, so any single one
            // of them is enough to reveal contact details.
            bool ShowTel = false;
            if (Application["Showlxfs"].ToString() == "1") //放开联系方式
            {

                using (SqlDataReader Dr = MyDataReader("select t1.ispast, baotimetype, piczp, famous from Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t1.qyname='" + pname + "'"))
                {
                    if (Dr.Read())
                    {
                        // Grants when the service type is anything other than 普通服务, or piczp is
                        // 通过图招, or famous is 知企, and only if isPast is 通过; only the first returned
                        // row is read.
                        if (Dr["baotimetype"].ToString() != "普通服务" || Dr["piczp"].ToString() == "通过图招" || Dr["famous"].ToString() == "知企")
                        {
                            if (Dr["isPast"].ToString() == "通过")
                            {
                                ShowTel = true;
                            }
                        }
                    }
                }
            }
            // Site administrators get contact details, and nothing below resets the flag.
            if (BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                ShowTel = true;//后台管理员
            }
            //个人查看，放开联系方式
            string personPname = BLL.Person.Account.GetCurrentUserUsername();
            // A signed-in person qualifies by having at least one WillJob row; a count of zero
            // leaves ShowTel unchanged.
            if (!string.IsNullOrEmpty(personPname))
            {
                string ppname = BLL.CommonFunction.Str.StrEncode.FormatStr(personPname);
                int yipinJianliCount = (int)DbHelper.ExecuteScalar(CommandType.Text, "select count(id) from WillJob where pname='" + ppname + "'", null);

                if (yipinJianliCount > 0)
                {
                    ShowTel = true;
                }
            }

            //如果是企业查看自己不做限制
            string companyPname = BLL.Company.Account.GetCurrentUserUsername();

            // Reads the viewed company's login name and compares it with the signed-in company's
            // formatted name, so the check passes only when a company views its own page.
            if (!(string.IsNullOrEmpty(companyPname)))
            {
                string cpname = BLL.CommonFunction.Str.StrEncode.FormatStr(companyPname);

                SqlDataReader rr = DbHelper.ExecuteReader(CommandType.Text, "select qyname from Company_Login where qyname = '" + pname + "'", null);
                if (rr.Read())
                {
                    if (cpname == rr["qyname"].ToString())
                    {
                        ShowTel = true;
                    }
                }
                rr.Close();
            }


            if (ShowTel == true)
            {
                Contact += "<li><label>联 系 人：</label>" + HttpUtility.HtmlEncode(GetDBSrtingData(theRow["qylxr"], "-")) + "</li>";
                string dispalyType = theRow["ShoworDisable"].ToString();
                string phonerTemp = "";

                // ShoworDisable is a comma list: item 0 equal to s_lxdh shows the mobile, and item
                // 1 equal to s_email shows the email. For example, s_lxdh,s_email shows both, and
                // ,s_email shows only the email. A lone s_lxdh splits into one item, so the email
                // stays hidden.
                if (dispalyType.Split(',')[0] == "s_lxdh")
                {

                    // Contact values go through ShowPhone.EncodingToBase64 into an image URL on
                    // ShowPhone.aspx instead of being written as text.
                    phonerTemp = "<img src=\"/ascx/ShowPhone.aspx?value=" + ShowPhone.EncodingToBase64(GetDBSrtingData(theRow["qylxmobile"], "-")) + "\" align=\"absbottom\" />";
                }
                else
                {
                    phonerTemp = "该企业设置不公开该项";
                }
                // The landline image is emitted regardless of the display flags.
                Contact += "<li><label>固　　话：</label><img src=\"/ascx/ShowPhone.aspx?value=" + ShowPhone.EncodingToBase64(GetDBSrtingData(theRow["qycz"], "-")) + "\" align=\"absbottom\" /></li>";
                Contact += "<li><label>手　　机：</label>" + phonerTemp + "</li>";


                string emailTemp = "";
                if (dispalyType.Split(',').Length > 1 && dispalyType.Split(',')[1] == "s_email")
                {

                    emailTemp = "<img src=\"/ascx/ShowPhone.aspx?value=" + ShowPhone.EncodingToBase64(GetDBSrtingData(theRow["qyemail"], "-")) + "\" align=\"absbottom\" />";
                }
                else
                {
                    emailTemp = "该企业设置不公开该项";
                }
                Contact += "<li><label>公司邮箱：</label>" + emailTemp + "</li>";

                Contact += "<li><label>公司网页：</label>" + HttpUtility.HtmlEncode(GetDBSrtingData(theRow["qyhttp"].ToString().Replace("http://", ""), "-")) + "</li>";

                Contact += "<li><label>公司地址：</label>" + HttpUtility.HtmlEncode(GetDBSrtingData(theRow["qydizhi"], "-")) + "</li>";

                string MapKey = theRow["mapKey"].ToString();//百度地图
                // The key is split on a comma in the browser and parsed as two floats; for
                // 120.5,30.2 the point becomes (120.5, 30.2). A key without a comma yields NaN for
                // the second value.
                if (!string.IsNullOrEmpty(MapKey))
                {

                    map = "<div style=\"height:250px;width:100%;border:1px solid gray\" id=\"baidu_container\"></div>";
                    map += "\r\n<script type=\"text/javascript\">";
                    map += "\r\nvar map = new BMap.Map(\"baidu_container\");";
                    // JavaScriptStringEncode escapes quotes and control characters so the key
                    // stays inside the script's string literal.
                    map += "\r\nvar mapKey = \"" + HttpUtility.JavaScriptStringEncode(MapKey) + "\".split(\",\");";
                    map += "\r\nvar point = new BMap.Point(parseFloat(mapKey[0]), parseFloat(mapKey[1]));";
                    map += "\r\nvar marker = new BMap.Marker(point);   ";
                    map += "\r\nvar label = new BMap.Label(\"点击查看详情\",{offset:new BMap.Size(20,-10)});";
                    map += "\r\nmarker.setLabel(label);";
                    map += "\r\nmap.centerAndZoom(point, 15);";
                    map += "\r\nmap.addOverlay(marker);";

                    // The name is HTML-encoded first and then JS-string-encoded, so the info
                    // window receives encoded text within a valid literal.
                    map += "\r\nvar sContent =\"" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(company_name)) + "\"";
                    map += "\r\nvar infoWindow = new BMap.InfoWindow(sContent);  // 创建信息窗口对象";
                    map += "\r\n marker.addEventListener(\"click\", function () {";
                    map += "\r\nthis.openInfoWindow(infoWindow);";
                    map += "\r\n });    ";
                    map += "\r\n</script>";
                }


            }
            else
            {
                // This path replaces Contact rather than appending to it, and map stays empty.
                Contact = "提示：查看联系方式前, 请先首先登录, 或确认完成了注册步骤. 如果您还不是会员, 请<a href=\"/m/Person/register\">免费注册</a>";
            }
            #endregion
            TemplateReplaceList.Add(new TemplateReplaceItem() { ItemName = "company-contact", ItemText = Contact });
            TemplateReplaceList.Add(new TemplateReplaceItem() { ItemName = "company-map", ItemText = map });

            #region  绑定Hr推荐职位

            //职位搜索 rpm 及hrtj
            sqlstr = "select top 10 a.[id] as PostID,a.[qyname] as CompanyPname,a.[zpzw] as PostName,zprs,isnull(st.name,'面议') as Salary,isnull(ex.name,'') as gzyear, isnull(city.name,'') as FromCityName,a.[overtime],a.[uptime] as AddTime,isnull(c.qyname,'') as CompanyName ";
            // Lists this company's ten most recently updated posts with a non-empty title; a
            // missing salary type shows as 面议 and other missing names as empty strings.
            sqlstr += "from [invite_info] a   ";

            sqlstr += "left join Company_Basemeans c on a.qyname=c.pname  ";
            sqlstr += "left join FromTree city on a.zpfromid=city.id  ";
            sqlstr += "left join ExperienceType ex on ex.id=a.ExperienceID ";
            sqlstr += "left join SalaryType st on st.id=a.SalaryTypeID ";
            sqlstr += " where a.qyname='" + pname + "' and a.zpzw<>'' order by uptime desc";
            #endregion

            Job_List_Template1.BindByDataTable(MyDataSet(sqlstr, "t3").Tables[0]);

        }

        //拼接字符串效验
        private string GetDBSrtingData(object o, string Default)
        {
            // Returns Default for null or for text that is empty after trimming, else the trimmed
            // text. DBNull converts to an empty string, so a DBNull column with Default '-' gives
            // '-', while '  abc ' gives 'abc'.
            if (o == null)
            {
                return Default;
            }
            string result = o.ToString().Trim();
            if (result == "")
            {
                return Default;
            }
            return result;
        }
    }
}
