/*
 * Shows one job post on mobile, identified by the 'pn' company name and the 'id' post number.
 * Page_Load validates both, then calls BindPostDetails, BindCompanyDetails and Operate in that
 * order on every request, postbacks included. Each enquiry postback therefore also reruns the
 * binds and increments the view counters. The company part applies contact-visibility checks like
 * the company profile page, adds a profile-completion condition for persons and lists ten random
 * posts. btn_write_notebook_Click stores an enquiry for the post.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.Config;
using BrivaNor.BLL.GuestBook;
using BrivaNor.BLL.Person;
using BrivaNor.ascx;
using BrivaNor.Code;
using BrivaNor.Model.Company.Account;
using Enums = BrivaNor.Model.Company.Account.Enums;

namespace BrivaNor.M.Post
{
    public partial class Details : Page_Base
    {
        /// <summary>
        /// Set in Page_Load and reused by BindPostDetails, Operate and the enquiry click handler.
        /// </summary>
        public int postid;
        public string company_name = "";
        public string post_name = "";
        /// <summary>
        /// Formatted company name from the request; every query on this page concatenates it.
        /// </summary>
        public string pname = "";
        public string company_logo = "";
        /// <summary>
        /// Contact HTML fragment, wrapped in a details-area list when visible, otherwise a login
        /// prompt.
        /// </summary>
        public string Contact = "";
        public string Bztx = "";

        //初始化数据 及 权限控制
        protected void Page_Load(object sender, EventArgs e)
        {
            pname = BLL.CommonFunction.Str.StrEncode.FormatStr(q("pn"));
            if (string.IsNullOrEmpty(pname))
            {
                Response.Redirect("~/m", true);
            }
            // Any conversion failure, such as a non-numeric or out-of-range id, redirects to the
            // mobile root.
            try
            {
                postid = Convert.ToInt32(q("id"));
            }
            catch (Exception ex)
            {
                Response.Redirect("~/m", true);
            }

            // Order matters: BindPostDetails ends the response when the post is missing, so the
            // company queries and counter updates then never run.
            BindPostDetails();
            BindCompanyDetails();
            // Runs last, so the counters only change after both binds finished without ending the
            // response.
            Operate(pname);
        }


        //一些程序运行完成后进行的操作
        private void Operate(string pname)
        {
            MysqlExecute("update [Company_Basemeans] set qylookcount=qylookcount+1 where pname='" + pname + "'");
            string returnurl = "";

            // UrlReferrer is null when the browser sent no referrer, leaving returnurl empty and
            // skipping the status update.
            if (Request.UrlReferrer != null)
            {
                returnurl = Request.UrlReferrer.AbsolutePath;

            }
            string personPname = BLL.Person.Account.GetCurrentUserUsername();
            // The update changes every Person_YPmanage row sent by a company to this person, not
            // only rows tied to this post.
            if (returnurl.Contains("sendypapp_manage.aspx") && personPname != "")
            {
                //如果是自己人才库处处进来的查看，判断客户属性，如果是“投递”，则改为“查看”
                MysqlExecute("update Person_YPmanage set isPast=1 where whosend='Company' and PersonSessName='" + BLL.CommonFunction.Str.StrEncode.FormatStr(personPname) + "'");
            }

            //增加职位浏览次数
            MysqlExecute("update [invite_info] set lookcount=lookcount+1 where id=" + postid.ToString());

        }
        //绑定企业详情
        private void BindCompanyDetails()
        {
            string sqlstr = "select a.*, b.Company_Skin_ID,b.Title as SkinName,b.TemplateFloder,cs.name as CompanySizeTypeName,tt.name as TradeName,ct.name as CompanyTypeName ";
            sqlstr += "\r\n from Company_Basemeans a ";
            sqlstr += "\r\n left join Company_Skin b on a.Company_Skin_ID=b.Company_Skin_ID  ";
            sqlstr += "\r\n left join CompanySizeType cs on cs.id=a.CompanySizeTypeID  ";
            sqlstr += "\r\n left join CompanyType ct on ct.id=a.CompanyTypeID  ";
            sqlstr += "\r\n left join TradeTree tt on tt.id=a.tradeid  ";
            sqlstr += "\r\n where pname='" + pname + "'";

            DataTable myDataTable = MyDataSet(sqlstr, "t1").Tables[0];
            if (myDataTable.Rows.Count == 0)
            {
                // Clear drops buffered output and Response.End stops the request, so the return
                // after it is not reached.
                Response.Clear();
                JsWindows("该企业未填写任何资料", "/m");
                Response.End();
                return;
            }
            DataRow theRow = myDataTable.Rows[0];//取得企业资料
            Enums.IsPastStatus vIsPast = (Enums.IsPastStatus)Convert.ToInt32(theRow["isPast"]);
            int famous = Convert.ToInt32(theRow["famous"]);
            // Unlike the missing-profile case there is no return here, but Response.End still
            // stops processing.
            if (Application["isPastShow"].ToString() == "不显示" && vIsPast != Enums.IsPastStatus.Processed)
            {
                Response.Clear();
                JsWindows("该企业未通过审核，职位信息暂不可查看，请等待管理员进行审核。", "/m");
                Response.End();
            }
            company_name = theRow["qyname"].ToString();
            Bztx = BrivaNor.Code.Company_Class.TextBztx(pname);

            //联系方式
            bool ShowTel = false;
            // Here the tier checks use numeric codes. A service type other than 普通服务, or piczp or
            // famous equal to 2, qualifies, together with isPast equal to 1.
            if (Application["Showlxfs"].ToString() == "1") //放开联系方式
            {

                using (SqlDataReader Dr = MyDataReader("select t1.ispast, baotimetype, piczp, famous from Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t1.qyname='" + pname + "'"))
                {
                    if (Dr.Read())
                    {
                        if (Dr["baotimetype"].ToString() != "普通服务" || Convert.ToInt32(Dr["piczp"]) == 2 || Convert.ToInt32(Dr["famous"]) == 2)// "通过图招" || famous == "知企")
                        {
                            if (Convert.ToInt32(Dr["isPast"]) == 1)
                            {
                                ShowTel = true;
                            }
                        }
                    }
                }
            }
            // Site administrators get contact details whatever the other checks found.
            if (BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                ShowTel = true;//后台管理员
            }
            //个人查看，放开联系方式

            string personPname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();

            // A person qualifies only when NeedFinishPersonDetails returns false and they have at
            // least one WillJob row.
            if (!string.IsNullOrEmpty(personPname) && !BrivaNor.BLL.Person.Profile.NeedFinishPersonDetails(personPname))
            {
                string ppname = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(personPname);
                int yipinJianliCount = (int)BrivaNor.Code.DbHelper.ExecuteScalar(System.Data.CommandType.Text, "select count(id) from WillJob where pname='" + ppname + "'", null);


                if (yipinJianliCount > 0)
                {
                    ShowTel = true;
                }
            }
            //如果是企业查看自己不做限制
            string companyPname = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();

            // Passes only when the signed-in company's formatted name equals the viewed company's
            // login name, that is, a company viewing its own post.
            if (!(string.IsNullOrEmpty(companyPname)))
            {
                string cpname = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(companyPname);

                SqlDataReader rr = BrivaNor.Code.DbHelper.ExecuteReader(System.Data.CommandType.Text, "select qyname from Company_Login where qyname = '" + pname + "'", null);
                if (rr.Read())
                {
                    if (cpname == rr["qyname"].ToString())
                    {
                        ShowTel = true;
                    }
                }
                rr.Close();
            }


            // Values here are written as text, with DBNull mapped to an empty string; mobile,
            // landline and email go through ShowPhone image URLs.
            if (ShowTel == true)
            {
                Contact = "<ul class=\"details-area\">";
                Contact += "<li><label>联 系 人：</label>" + (theRow["qylxr"] is DBNull ? "" : theRow["qylxr"].ToString()) + "</li>";
                string dispalyType = theRow["ShoworDisable"].ToString();
                string phonerTemp = "";

                // First comma item s_lxdh shows the mobile and second item s_email shows the
                // email; s_lxdh alone splits into one item, so the email is hidden.
                if (dispalyType.Split(',')[0] == "s_lxdh")
                {

                    phonerTemp = "<img src=\"/ascx/ShowPhone.aspx?value=" + ShowPhone.EncodingToBase64(theRow["qylxmobile"] is DBNull ? "" : theRow["qylxmobile"].ToString()) + "\" align=\"absbottom\" />";
                }
                else
                {
                    phonerTemp = "该企业设置不公开该项";
                }


                Contact += "<li><label>固　　话：</label><img src=\"/ascx/ShowPhone.aspx?value=" + ShowPhone.EncodingToBase64(theRow["qycz"] is DBNull ? "" : theRow["qycz"].ToString()) + "\" align=\"absbottom\" /></li>";
                Contact += "<li><label>手　　机：</label>" + phonerTemp + "</li>";

                string emailTemp = "";
                if (dispalyType.Split(',').Length > 1 && dispalyType.Split(',')[1] == "s_email")
                {

                    emailTemp = "<img src=\"/ascx/ShowPhone.aspx?value=" + ShowPhone.EncodingToBase64(theRow["qyemail"] is DBNull ? "" : theRow["qyemail"].ToString()) + "\" align=\"absbottom\" />";
                }
                else
                {
                    emailTemp = "该企业设置不公开该项";
                }
                Contact += "<li><label>公司邮箱：</label>" + emailTemp + "</li>";

                Contact += "<li><label>公司网页：</label>" + (theRow["qyhttp"] is DBNull ? "" : theRow["qyhttp"].ToString()) + "</li>";
                Contact += "<li><label>公司地址：</label>" + (theRow["qydizhi"] is DBNull ? "" : theRow["qydizhi"].ToString()) + "</li>";
                Contact += "</ul>";
            }
            else
            {
                // Shown when no check set ShowTel.
                Contact = "提示：查看联系方式前, 请首先登录, 或确认您完成了注册的全部步骤并发布了求职简历。 如果您还不是会员, 请<a href=\"/m/person/register\">免费注册</a>";
            }


            #region  绑定HR推荐职位

            //职位搜索 rpm 及hrtj
            sqlstr = "select top 10 a.[id] as PostID,a.[qyname] as CompanyPname,a.[zpzw] as PostName,zprs,isnull(st.name,'面议') as Salary,isnull(ex.name,'') as gzyear, isnull(city.name,'') as FromCityName,a.[overtime],a.[uptime] as AddTime,isnull(c.qyname,'') as CompanyName ";
            sqlstr += " from [invite_info] a ";
            sqlstr += "left join Company_Basemeans c on a.qyname=c.pname  ";
            sqlstr += "left join FromTree city on a.zpfromid=city.id  ";
            sqlstr += "left join ExperienceType ex on ex.id=a.ExperienceID ";
            sqlstr += "left join SalaryType st on st.id=a.SalaryTypeID ";

            // With no where clause, order by newid() returns ten posts picked at random from all
            // companies on each request.
            sqlstr += " order by newid()";

            #endregion

            Job_List_Template1.BindByDataTable(MyDataSet(sqlstr, "vipTable").Tables[0]);
        }

        //绑定职位详情
        private void BindPostDetails()
        {
            // FromCityName joins the parent city name from FromTree with the city's own name, so
            // parent A and city B give AB. Missing lookups become empty strings and a missing
            // salary becomes 面议.
            string sqlstr = "select a.*,isnull(zprs,0) as zprs,isnull(st.name,'面议') as Salary,isnull(pl.name,'') as PoliticalLandscapeName,isnull(ex.name,'') as ExperienceName,isnull(lan.langname,'') as LanguageName,isnull(jt.name,'') as JobTreeName,isnull(edu.name,'') as EduName,isnull(city1.name,'') + isnull(city.name,'') as FromCityName,a.[overtime],a.[uptime] from [invite_info] a ";
            sqlstr += "left join FromTree city on a.zpfromid=city.id  ";
            sqlstr += "left join FromTree city1 on city.pid=city1.id  ";
            sqlstr += "left join ExperienceType ex on ex.id=a.ExperienceID ";
            sqlstr += "left join SalaryType st on st.id=a.SalaryTypeID ";
            sqlstr += "left join EducationType edu on edu.id=a.EducationTypeID ";
            sqlstr += "left join jobtree jt on jt.id=a.zpzwid ";
            sqlstr += "left join Language lan on lan.id=a.langid ";
            sqlstr += "left join PoliticalLandscape pl on pl.id=a.zpzz ";
            sqlstr += " where a.id='" + postid.ToString() + "' and a.qyname='" + pname + "' and a.zpzw<>'' order by a.uptime desc";
            //应该只返回一条记录

            DataTable dt = MyDataSet(sqlstr, "allt").Tables[0];

            // post_name comes from the first row's zpzw title.
            if (dt.Rows.Count > 0)
            {
                Repeater_Post_Details.DataSource = dt;
                Repeater_Post_Details.DataBind();
                post_name = dt.Rows[0]["zpzw"].ToString();
            }
            else
            {
                // A missing post ends the response here, before BindCompanyDetails runs.
                Response.Clear();
                JsWindows("职位不存在", "/m");
                Response.End();
            }
        }
        /// <summary>
        /// By the time this runs, Page_Load has already rebound the page and bumped the counters.
        /// The trimmed message needs at least 5 characters, so 'abcd' is rejected. The enquiry uses
        /// postid from Page_Load and the unformatted 'pn' value.
        /// </summary>
        protected void btn_write_notebook_Click(object sender, EventArgs e)
        {
            string yhm = BLL.Person.Account.GetCurrentUserUsername();
            if (string.IsNullOrEmpty(yhm))
            {
              
                BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "请首先登陆列为个人会员");
                return;
            }

            if (t_GuestBook_Message.Text.Trim().Length < 5)
            {
                
                BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "咨询内容不要少于5个字");
                return;
            }

            string cpname = q("pn");
            GuestBook.Add(postid, yhm, cpname, t_GuestBook_Message.Text.Trim());

            // Clears the box after a successful save.
            t_GuestBook_Message.Text = "";
            BrivaNor.BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "咨询已经发送给企业，请等待企业的回复");
        }

    }
}
