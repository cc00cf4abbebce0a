namespace BrivaNor.M.Post
{
    using BrivaNor.BLL;
    using BrivaNor.BLL.CommonFunction.Str;
    using BrivaNor.BLL.GuestBook;
    using BrivaNor.BLL.Soldaria;
    using BrivaNor.BLL.Person;
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.Code;
    using BrivaNor.Code.WebPage.Ctros;
    using BrivaNor.Model.Person.Interview.Enums;
    using BrivaNor.Model.Person.Interview.Model;
    using BrivaNor.Model.Company.Account.Enums;
    using System.Data;
    using System.Data.SqlClient;
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Details : Class1
    {
        protected Repeater Repeater_Post_Details;
        protected UpdatePanel UpdatePanel1;
        protected TextBox t_GuestBook_Message;
        protected Button btn_write_notebook2;
        protected UpdateProgress UpdateProgress1;
        protected BrivaNor.M.PersonDH.UC.Job_List_Template Job_List_Template1;

        public int postid = 0;
        public string company_name = "";
        public string post_name = "";
        public string pname = "";
        public string company_logo = "";
        public string Contact = "";
        public string Bztx = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            pname = StrEncode.FormatStr(q("pn"));
            if (string.IsNullOrEmpty(pname)) Response.Redirect("~/m", true);
            try
            {
                postid = Convert.ToInt32(q("id"));
            }
            catch (Exception) 
            {
                Response.Redirect("~/m", true);
            }

         
            BindPostDetails();
            BindCompanyDetails();
            Operate(pname);

        }
        private void Operate(string pname)
        {
            DbHelper.ExecuteScalar(CommandType.Text, "update [Company_Basemeans] set qylookcount=qylookcount+1 where pname=@pname", new SqlParameter[] { new SqlParameter("@pname", pname) });

            string urlReferrer = "";
            if (Request.UrlReferrer != null)
            {
                urlReferrer = Request.UrlReferrer.AbsolutePath;
            }           

            string currentUsername = Account.GetCurrentUserUsername();

            if (urlReferrer.Contains("sendypapp_manage.aspx") && currentUsername != "")
            {
                DbHelper.ExecuteScalar(CommandType.Text, "update Person_YPmanage set isPast=1 where whosend='Company' and PersonSessName=@PersonSessName", new SqlParameter[] { new SqlParameter("@PersonSessName", currentUsername) });
            }
            MysqlExecute("update [invite_info] set lookcount=lookcount+1 where id=" + this.postid + "");
        }
        private static DataTable QueryTable(string sql, params SqlParameter[] parameters)
        {
            DataTable table = new DataTable();
            using (SqlDataReader reader = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                table.Load(reader);
            }
            return table;
        }
        private void BindCompanyDetails()
        {
            string sql = @"select a.*, b.Company_Skin_ID,b.Title as SkinName,b.TemplateFloder,cs.name as CompanySizeTypeName,tt.name as TradeName,ct.name as CompanyTypeName ";
            sql += @"
 from Company_Basemeans a ";
            sql += @"
 left join Company_Skin b on a.Company_Skin_ID=b.Company_Skin_ID  ";
sql+=@"
 left join CompanySizeType cs on cs.id=a.CompanySizeTypeID  ";
sql+=@"
 left join CompanyType ct on ct.id=a.CompanyTypeID  ";
sql += @"
 left join TradeTree tt on tt.id=a.tradeid  ";

            sql = sql + @"
 where pname=@pname"; ;
            DataTable dt = QueryTable(sql, new SqlParameter("@pname", this.pname));
            if (dt.Rows.Count == 0)
            {
                Response.Clear();
                JsWindows("该企业未填写任何资料", "/m");
                Response.End();
            }
            else
            {
                DataRow dr = dt.Rows[0];
                IsPastStatus isPast = (IsPastStatus)Convert.ToInt32(dr["isPast"]);
                FamousType famous = (FamousType)Convert.ToInt32(dr["famous"]);
                if (Application["isPastShow"].ToString() == "不显示" && isPast != IsPastStatus.Approved)
                {
                    Response.Clear();
                    JsWindows("该企业未通过审核，职位信息暂不可查看，请等待管理员进行审核。", "/m");
                    Response.End();
                }
                company_name = dr["qyname"].ToString();
                Bztx = Code.Company_Class.TextBztx(pname);
                bool can_show_contact = false;
                String showLxfs = Application["Showlxfs"].ToString();
                if (showLxfs == "1")
                {
                    using (SqlDataReader dataReader = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select t1.ispast, baotimetype, piczp, famous from Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t1.qyname=@qyname", new SqlParameter[] { new SqlParameter("@qyname", this.pname) }))
                    {
                        if (dataReader.Read())
                        {
                            if ((dataReader["baotimetype"].ToString() != "普通服务" || Convert.ToInt32(dataReader["piczp"]) == 2 || Convert.ToInt32(dataReader["famous"]) == 2) && Convert.ToInt32(dataReader["isPast"]) == 1)
                            {
                                can_show_contact = true;
                            }
                        }
                    }
                }
                if (Request.Cookies["AdminUser"] != null)
                {
                    can_show_contact = true;
                }

                //如果是个人会员
                string personUsername = Account.GetCurrentUserUsername();
                if (!string.IsNullOrEmpty(personUsername) && !Profile.NeedFinishPersonDetails(personUsername))
                {
                    string currentUsername = StrEncode.FormatStr(personUsername);
                    int haveSended = (int)DbHelper.ExecuteScalar(CommandType.Text, "select count(id) from WillJob where pname=@pname", new SqlParameter[] { new SqlParameter("@pname", currentUsername) });
                    if (haveSended > 0)
                    {
                        can_show_contact = true;
                    }
                }
                //如果是企业会员，检查是否查看的自己的联系方式
                string companyUsername = BLL.Company.Account.GetCurrentUserUsername();
                if (!string.IsNullOrEmpty(companyUsername))
                {
                    string currentUsername = StrEncode.FormatStr(companyUsername);
                    SqlDataReader mydr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select qyname from Company_Login where qyname = @qyname", new SqlParameter[] { new SqlParameter("@qyname", this.pname) });
                    if (mydr.Read())
                    {
                        if (currentUsername == mydr["qyname"].ToString())
                        {
                            can_show_contact = true;
                        }
                    }
                    mydr.Close();
                }

                if (can_show_contact)
                {
                    Contact = "<ul class=\"details-area\">";
                    Contact = Contact + "<li><label>联 系 人：</label>" + (dr["qylxr"] is System.DBNull ? "" : dr["qylxr"].ToString()) + "</li>";
                    string[] ShoworDisable = dr["ShoworDisable"].ToString().Split(new char[] { ',' });

                    string qylxmobile = "";
                    if (ShoworDisable[0] == "s_lxdh")
                        qylxmobile = "<img src=\"/ascx/ShowPhone.aspx?value=" + ascx.ShowPhone.EncodingToBase64((dr["qylxmobile"] is System.DBNull ? "" : dr["qylxmobile"].ToString())) + "\" align=\"absbottom\" />";
                    else
                        qylxmobile = "该企业设置不公开该项";

                    Contact = Contact + "<li><label>固\u3000\u3000话：</label><img src=\"/ascx/ShowPhone.aspx?value=" + ascx.ShowPhone.EncodingToBase64((dr["qycz"] is System.DBNull ? "" : dr["qycz"].ToString())) + "\" align=\"absbottom\" /></li>";
                    Contact = Contact + "<li><label>手\u3000\u3000机：</label>" + qylxmobile + "</li>";
                    string qyemail = "";
                    if (ShoworDisable[1] == "s_email")
                        qyemail = "<img src=\"/ascx/ShowPhone.aspx?value=" + ascx.ShowPhone.EncodingToBase64((dr["qyemail"] is System.DBNull ? "" : dr["qyemail"].ToString())) + "\" align=\"absbottom\" />";
                    else
                        qyemail = "该企业设置不公开该项";
                    Contact = Contact + "<li><label>公司邮箱：</label>" + qyemail + "</li>";
                    Contact = Contact + "<li><label>公司网页：</label>" + (dr["qyhttp"] is System.DBNull ? "" : dr["qyhttp"].ToString()) + "</li>";
                    Contact = Contact + "<li><label>公司地址：</label>" + (dr["qydizhi"] is System.DBNull ? "" : dr["qydizhi"].ToString()) + "</li>";
                    Contact += "</ul>";
                }
                else
                {
                    Contact = "提示：查看联系方式前, 请首先登录, 或确认您完成了注册的全部步骤并发布了求职简历。 如果您还不是会员, 请<a href=\"/m/person/register\">免费注册</a>";
                }
                string sqlpost = @"select top 10 a.[id] as PostID,a.[qyname] as CompanyPname,a.[zpzw] as PostName,zprs,isnull(st.name,'面议') as Salary,isnull(ex.name,'') as gzyear, a.zpfromid ,a.[overtime],a.[uptime] as AddTime,isnull(c.qyname,'') as CompanyName ";
                sqlpost += @" from [invite_info] a ";
                sqlpost+=@"left join Company_Basemeans c on a.qyname=c.pname  ";
sqlpost+=@"left join ExperienceType ex on ex.id=a.ExperienceID ";
sqlpost+=@"left join SalaryType st on st.id=a.SalaryTypeID 
 order by newid()";
                Job_List_Template1.BindByDataTable(MyDataSet(sqlpost, "vipTable").Tables[0]);
            }
        }
        private void BindPostDetails()
        {
            string myquery = "select a.*,isnull(zprs,0) as zprs,isnull(st.name,'面议') as Salary,isnull(pl.name,'') as PoliticalLandscapeName,isnull(ex.name,'') as ExperienceName,isnull(lan.langname,'') as LanguageName,isnull(edu.name,'') as EduName,a.[overtime],a.[uptime] from [invite_info] a ";
            myquery += @"left join ExperienceType ex on ex.id=a.ExperienceID ";
            myquery += @"left join SalaryType st on st.id=a.SalaryTypeID ";
            myquery += @"left join EducationType edu on edu.id=a.EducationTypeID ";
            myquery += @"left join Language lan on lan.id=a.langid ";
            myquery += @"left join PoliticalLandscape pl on pl.id=a.zpzz ";
            myquery += " where a.id=@id and a.qyname=@pname and a.zpzw<>'' order by a.uptime desc";
            DataTable dt = QueryTable(myquery, new SqlParameter("@id", this.postid), new SqlParameter("@pname", this.pname));
            if (dt.Rows.Count > 0)
            {
                Repeater_Post_Details.DataSource = dt;
                Repeater_Post_Details.DataBind();
                post_name = dt.Rows[0]["zpzw"].ToString();
            }
            else
            {
                Response.Clear();
                JsWindows("职位不存在", "/m");
                Response.End();
            }
        }

        protected void btn_write_notebook_Click(object sender, EventArgs e)
        {
            string currentUsername = Account.GetCurrentUserUsername();
            if (string.IsNullOrEmpty(currentUsername))
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel1, "请首先登陆列为个人会员");
                return;
            }

            if (t_GuestBook_Message.Text.Trim().Length < 5)
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel1, "咨询内容不要少于5个字");
                return;
            }
            GuestBook.Add(postid, currentUsername, q("pn"), t_GuestBook_Message.Text.Trim());
            t_GuestBook_Message.Text = "";
            Js.AjaxJsWindows4Mobile(UpdatePanel1, "咨询已经发送给企业，请等待企业的回复");
        }
    }
}
