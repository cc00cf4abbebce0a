using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BrivaNor.UC.Common;
using System.Data.SqlClient;
using BrivaNor.BLL.Company;
using BrivaNor.Code;
using BrivaNor.BLL;
using BrivaNor;

namespace BrivaNor.CompanyHome
{
    public partial class Post : Class1
    {
        public int postid = 0;
        public string company_name = "";
        public string _city = "";
        public string post_name = "";
        public string zprs = "1";
        public string pname = "";
        public string company_logo = "";
        public string Contact = "";
        public string Bztx = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            pname = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(q("pn"));
            if (string.IsNullOrEmpty(pname))
            {
                Response.Redirect("~/", true);
            }
            try
            {
                postid = Convert.ToInt32(q("id"));
            }
            catch(Exception)
            {
                Response.Redirect("~/", true);
            }

            BindPostDetails();
            BindCompanyDetails();
            Operate(pname);
        }

        private void Operate(string pname)
        {
            MysqlExecute("update [Company_Basemeans] set qylookcount=qylookcount+1 where pname='" + pname + "'");
            string FromUri = "";
            if (Request.UrlReferrer != null)
            {
                FromUri = Request.UrlReferrer.AbsolutePath;
            }
            string _pn = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            if (FromUri.Contains("sendypapp_manage.aspx") && _pn != "")
            {
                MysqlExecute("update Person_YPmanage set isPast=1 where whosend='Company' and PersonSessName='" + BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(_pn) + "'");
            }
            MysqlExecute("update [invite_info] set lookcount=lookcount+1 where id=" + postid.ToString());
        }

        private void BindCompanyDetails()
        {
            string strSql = "select a.*, b.Company_Skin_ID,b.Title as SkinName,b.TemplateFloder,cs.name as CompanySizeTypeName,tt.name as TradeName,ct.name as CompanyTypeName ";
            strSql += "\r\n from Company_Basemeans a ";
            strSql += "\r\n left join Company_Skin b on a.Company_Skin_ID=b.Company_Skin_ID  ";
            strSql += "\r\n left join CompanySizeType cs on cs.id=a.CompanySizeTypeID  ";
            strSql += "\r\n left join CompanyType ct on ct.id=a.CompanyTypeID  ";
            strSql += "\r\n left join TradeTree tt on tt.id=a.tradeid  ";
            strSql += "\r\n where pname='" + pname + "'";

            DataTable dt = MyDataSet(strSql, "t1").Tables[0];
            if (dt.Rows.Count == 0)
            {
                Response.Clear();
                JsWindows("该企业未填写任何资料", "/");
                Response.End();
            }
            else
            {
                DataRow dr = dt.Rows[0];

                //是否审核
                BrivaNor.Model.Company.Account.Enums.IsPastStatus isPast = (BrivaNor.Model.Company.Account.Enums.IsPastStatus)Convert.ToInt32(dr["isPast"]);

                //是否VIP会员
                BrivaNor.Model.Company.Account.Enums.FamousType famous = (BrivaNor.Model.Company.Account.Enums.FamousType)Convert.ToInt32(dr["famous"]);

                //网站设置是否显示未经认证企业发布的信息
                if (Application["isPastShow"].ToString() == "不显示" && (isPast != BrivaNor.Model.Company.Account.Enums.IsPastStatus.Passed)) //未开通服务且查看职位关闭的企业不显示
                {
                    Response.Clear();
                    JsWindows("该企业未通过审核，职位信息暂不可查看，请等待管理员进行审核。", "/");
                    Response.End();
                }

                company_name = dr["qyname"].ToString();
                Bztx = BrivaNor.Code.Company_Class.Bztx(pname);
                company_logo = string.IsNullOrEmpty(dr["qyimg"].ToString()) ? "nologo.gif" : dr["qyimg"].ToString();
                if (famous == BrivaNor.Model.Company.Account.Enums.FamousType.VIP)
                {
                    Image_VIP.Visible = true;
                    Image_VIP.ImageUrl = "/CompanyHome/Content/images/vip_view.gif";
                    Image_VIP.ToolTip = "VIP会员";
                }
                else
                {
                    Image_VIP.Visible = false;
                }

                if (isPast == BrivaNor.Model.Company.Account.Enums.IsPastStatus.Passed)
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
                Label_CreateDate.Text = Convert.ToDateTime( dr["qycltime"]).ToString("yyyy-MM-dd");
                bool isVip = false;
                string strMap = "";
                if (Application["Showlxfs"].ToString() == "1")
                {
                    
                    using (SqlDataReader read1 = MyDataReader("select t1.ispast, baotimetype, piczp, famous from Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t1.qyname='" + pname + "'"))
                    {
                        if (read1.Read())
                        {
                            if ((read1["baotimetype"].ToString() != "普通服务" || Convert.ToInt32(read1["piczp"]) == 2 || Convert.ToInt32(read1["famous"]) == 2)
                                && Convert.ToInt32(read1["isPast"]) == 1)
                            {
                                isVip = true;
                            }
                        }
                    }
                }
                if (Request.Cookies["AdminUser"] != null)//管理员看的信息是透明的
                {
                    isVip = true;
                }
                string userName1 = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                if (!string.IsNullOrEmpty(userName1))//我关注的企业
                {
                    if (!BrivaNor.BLL.Person.Profile.NeedFinishPersonDetails(userName1))
                    {
                        string safeUserName = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(userName1);
                        int watchedCount = (int)BrivaNor.Code.DbHelper.ExecuteScalar(CommandType.Text, "select count(id) from WillJob where pname='" + safeUserName + "'", null);
                        if (watchedCount > 0)
                        {
                            isVip = true;
                        }
                    }
                }
                string userName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                if(!string.IsNullOrEmpty(userName))//查看自己的联系方式
                {
                    userName = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(userName);
                    SqlDataReader read = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select qyname from Company_Login where qyname = '" + pname + "'", null);
                    if (read.Read())
                    {
                        if (userName == read["qyname"].ToString())
                        {
                            isVip = true;
                        }
                    }
                    read.Close();
                }
                if (isVip)
                {
                    Contact = "<ul>";
                    Contact += "<li><span>联 系 人</span>：" + (dr["qylxr"] is DBNull ? "" : dr["qylxr"].ToString()) + "</li>";
                    string showorDisable = dr["ShoworDisable"].ToString();
                    string my_sj = "";
                    if (showorDisable.Split(',')[0] == "s_lxdh")
                    {
                        my_sj = "<img src=\"/ascx/ShowPhone.aspx?value=" + BrivaNor.ascx.ShowPhone.EncodingToBase64((dr["qylxmobile"] is DBNull ? "" : dr["qylxmobile"].ToString())) + "\" align=\"absbottom\" />";
                    }
                    else
                    {
                        my_sj = "该企业设置不公开该项";
                    }
                    Contact += "<li><span>固\u3000\u3000话</span>：<img src=\"/ascx/ShowPhone.aspx?value=" + BrivaNor.ascx.ShowPhone.EncodingToBase64((dr["qycz"] is DBNull ? "" : dr["qycz"].ToString())) + "\" align=\"absbottom\" /></li>";
                    Contact += "<li><span>手\u3000\u3000机</span>：" + my_sj + "</li>";
                    string my_email = "";
                    if (showorDisable.Split(',')[1] == "s_email")
                    {
                        my_email = "<img src=\"/ascx/ShowPhone.aspx?value=" + BrivaNor.ascx.ShowPhone.EncodingToBase64((dr["qyemail"] is DBNull ? "" : dr["qyemail"].ToString())) + "\" align=\"absbottom\" />";
                    }
                    else
                    {
                        my_email = "该企业设置不公开该项";
                    }
                    Contact += "<li><span>公司邮箱</span>：" + my_email + "</li>";
                    Contact += "<li><span>公司网页</span>：" + (dr["qyhttp"] is DBNull ? "" : dr["qyhttp"].ToString()) + "</li>";
                    Contact += "<li><span>公司地址</span>：" + (dr["qydizhi"] is DBNull ? "" : dr["qydizhi"].ToString()) + "</li>";
                    Contact += "</ul>";
                    string map_qy_xy = (dr["mapKey"] is DBNull ? "" : dr["mapKey"].ToString());
                    if (!string.IsNullOrEmpty(map_qy_xy))
                    {
                        string comp_desc = (dr["qyjj"] is DBNull ? "" : dr["qyjj"].ToString());
                        strMap = "<div style=\"height:450px;width:670px;border:1px solid gray\" id=\"baidu_container\"></div>";
                        strMap += "\r\n<script type=\"text/javascript\">";
                        strMap += "\r\nvar map = new BMap.Map(\"baidu_container\");";
                        strMap += "\r\nvar point = new BMap.Point(" + map_qy_xy + ");";
                        strMap += "\r\nvar marker = new BMap.Marker(point);   ";
                        strMap += "\r\nvar label = new BMap.Label(\"点击查看详情\",{offset:new BMap.Size(20,-10)});";
                        strMap += "\r\nmarker.setLabel(label);";
                        strMap += "\r\nmap.centerAndZoom(point, 15);";
                        strMap += "\r\nmap.addOverlay(marker);";
                        strMap += "\r\nvar sContent =\""
                          + "<h4 style='margin:0 0 5px 0;padding:0.2em 0'>" + company_name + "</h4>"
                          + "<img style='float:right;margin:4px' id='imgDemo' src='" + BrivaNor.BLL.Company.FileManage.ShowLogo(company_logo) + "' width='168' height='60' title='企业标志'/>"
                          + "<p style='margin:0;line-height:1.5;font-size:13px;text-indent:2em'>" + FormatLeft(MyFormatnoHtml(comp_desc), 120, 120) + "</p>"
                          + "</div>\"";
                        strMap += "\r\nvar infoWindow = new BMap.InfoWindow(sContent);  // 创建信息窗口对象";
                        strMap += "\r\n marker.addEventListener(\"click\", function () {";
                        strMap += "\r\nthis.openInfoWindow(infoWindow);";
                        strMap += "\r\n });    ";
                        strMap += "\r\n</script>";
                    }
                    Contact += strMap;

                }
                else
                {
                    Contact = "提示：查看联系方式前, 请先在顶部登录, 或确认您完成了注册的三步骤并发布了求职简历. 如果您还不是会员, 请<a href=\"/person/register\">免费注册</a>";
                }
                strSql = "select [id],[qyname], [zpzw],zprs,[overtime],[uptime] from [invite_info]  where zpzw<>'' and qyname='" + pname + "' order by uptime desc";
                DataTable dt_jobs = MyDataSet(strSql, "t3").Tables[0];
                Label1_post_num.Text = dt_jobs.Rows.Count.ToString();
                Repeater_jobs.DataSource = dt_jobs;
                Repeater_jobs.DataBind();

                //随机职位
                strSql = "select top 10 a.[id],a.[qyname],a.[zpzw],zprs,isnull(st.name,'面议') as zpmoney,isnull(ex.name,'') as gzyear,isnull(city1.name,'') + isnull(city.name,'') as zpfrom,a.[overtime],a.[uptime],isnull(c.qyname,'') as companyname ";
                strSql += " from [invite_info] a ";
                strSql += "left join Company_Basemeans c on a.qyname=c.pname  ";
                strSql += "left join FromTree city on a.zpfromid=city.id  ";
                strSql += "left join FromTree city1 on city.pid=city1.id  ";
                strSql += "left join ExperienceType ex on ex.id=a.ExperienceID ";
                strSql += "left join SalaryType st on st.id=a.SalaryTypeID ";

                strSql += " order by newid()";

                RandomPost.DataSource = MyDataSet(strSql, "vipTable").Tables[0].DefaultView;
                RandomPost.DataBind();
            }
        }

        private void BindPostDetails()
        {
            string strWhereSql = "select top 1 a.*,isnull(zprs,0) as zprs,isnull(st.name,'面议') as Salary,isnull(pl.name,'') as PoliticalLandscapeName,isnull(ex.name,'') as ExperienceName,isnull(lan.langname,'') as LanguageName,isnull(jt.name,'') as JobTreeName,isnull(edu.name,'') as EduName,isnull(city1.name,'') + isnull(city.name,'') as FromCityName,a.[overtime],a.[uptime] from [invite_info] a ";
            strWhereSql += "left join FromTree city on a.zpfromid=city.id  ";
            strWhereSql += "left join FromTree city1 on city.pid=city1.id  ";
            strWhereSql += "left join ExperienceType ex on ex.id=a.ExperienceID ";
            strWhereSql += "left join SalaryType st on st.id=a.SalaryTypeID ";
            strWhereSql += "left join EducationType edu on edu.id=a.EducationTypeID ";
            strWhereSql += "left join jobtree jt on jt.id=a.zpzwid ";
            strWhereSql += "left join Language lan on lan.id=a.langid ";
            strWhereSql += "left join PoliticalLandscape pl on pl.id=a.zpzz ";
            strWhereSql += " where a.id='" + postid.ToString() + "' and a.qyname='" + pname + "' and a.zpzw<>'' order by a.uptime desc";
            DataTable dt_post_detailes = MyDataSet(strWhereSql, "allt").Tables[0];
            if (dt_post_detailes.Rows.Count > 0)
            {
                Repeater_Post_Details.DataSource = dt_post_detailes;
                Repeater_Post_Details.DataBind();
                post_name = dt_post_detailes.Rows[0]["zpzw"].ToString();
                post_name = dt_post_detailes.Rows[0]["zpzw"].ToString();
                zprs = dt_post_detailes.Rows[0]["zprs"].ToString();
                _city = dt_post_detailes.Rows[0]["FromCityName"].ToString();
            }
            else
            {
                Response.Clear();
                JsWindows("职位不存在", "/");
                Response.End();
            }
        }

        protected void btn_write_notebook_Click(object sender, ImageClickEventArgs e)
        {
            string userName = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            if (string.IsNullOrEmpty(userName))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请首先登陆列为个人会员");
            }
            else
            {
                if (t_GuestBook_Message.Text.Trim().Length < 5)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "咨询内容不要少于5个字");
                    return;
                }
                var companyName = q("pn");
                BrivaNor.BLL.GuestBook.GuestBook.Add(this.postid, userName, companyName, t_GuestBook_Message.Text.Trim());
                t_GuestBook_Message.Text = "";
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "咨询已经发送给企业，请等待企业的回复");
        }
    }
}
}
