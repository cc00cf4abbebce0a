using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.Code;
using BrivaNor.ascx;
using BrivaNor.M.PersonDH.UC;


namespace BrivaNor.M.Post
{
    public partial class Company : BrivaNor.M.Post.Class1
    {
        public string Contact = "";
        public string map = "";

        public string company_name = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            string pname = q("pn");

            if (!IsPostBack)
            {

                if (string.IsNullOrEmpty(pname))
                {
                    Response.Redirect("~/m", true);
                }

                Operate(pname);


                OutPutHTML(pname);
            }
        }

        private void Operate(string pname)
        {
            MysqlExecute("update [Company_Basemeans] set qylookcount=qylookcount+1 where pname='" + SqlQuote(pname) + "'");


        }

        /// <summary>
        /// 输出未经处理的原始数据
        /// </summary>
        private void OutPutHTML(string pname)
        {
            Response.Clear();
            string sql = "select a.*, b.Company_Skin_ID,b.Title as SkinName,b.TemplateFloder,cs.name as CompanySizeTypeName,tt.name as TradeName,ct.name as CompanyTypeName ";
            sql += "\r\n from Company_Basemeans a ";
            sql += "\r\n left join Company_Skin b on a.Company_Skin_ID=b.Company_Skin_ID  ";
            sql += "\r\n left join CompanySizeType cs on cs.id=a.CompanySizeTypeID  ";
            sql += "\r\n left join CompanyType ct on ct.id=a.CompanyTypeID  ";
            sql += "\r\n left join TradeTree tt on tt.id=a.tradeid  ";
            sql += "\r\n where pname='" + SqlQuote(pname) + "'";
            DataTable dt = MyDataSet(sql, "t1").Tables[0];

            if (dt.Rows.Count == 0)
            {
                JsWindows("该企业未填写任何资料", "/m");
                return;
            }

            DataRow dr = dt.Rows[0];

            Model.Company.Account.Enums.IsPastStatus ispast = (Model.Company.Account.Enums.IsPastStatus)Convert.ToInt32(dr["isPast"]);
            Model.Company.Account.Enums.FamousType famous = (Model.Company.Account.Enums.FamousType)Convert.ToInt32(dr["famous"]);
            if ((Application["isPastShow"].ToString() == "不显示" && ispast != Model.Company.Account.Enums.IsPastStatus.Past))
            {
                JsWindows("该企业未通过审核，企业信息暂不可查看，请等待管理员进行审核。", "/");
                return;
            }


            BLL.Config.UIConfig BC = new BLL.Config.UIConfig();
            List<TemplateReplaceItem> TemplateItem = new List<TemplateReplaceItem>();

           



            rp_company_details.DataSource = dt;
            rp_company_details.DataBind();



            company_name = dr["qyname"].ToString();
            //处理公司简介
            string qyjj = dr["qyjj"].ToString().Replace("\r\n", "<br>");

            //处理公司LOGO
            string s_qyimg = string.IsNullOrEmpty(dr["qyimg"].ToString()) ? "" : dr["qyimg"].ToString();



            //强制显示联系方式
            bool flag = false;


            if (Application["Showlxfs"].ToString() == "1")
            {
                //获取该企业的状态
                using (SqlDataReader dr_ispast = MyDataReader("select t1.ispast, baotimetype, piczp, famous from Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t1.qyname='" + SqlQuote(pname) + "'"))
                {
                    if (dr_ispast.Read())
                    {
                        if ((dr_ispast["baotimetype"].ToString() != "普通服务" || dr_ispast["piczp"].ToString() == "通过图招" || dr_ispast["famous"].ToString()=="知企") && dr_ispast["isPast"].ToString() == "通过")
                        {
                            flag = true;
                        }
                    }
                }
            }




            if (Request.Cookies["AdminUser"] != null)
            {
                flag = true;
            }

           

            string uname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            if (!string.IsNullOrEmpty(uname))
            {
                string user = BLL.CommonFunction.Str.StrEncode.FormatStr(uname);
                int Recount = (int)DbHelper.ExecuteScalar(CommandType.Text, "select count(id) from WillJob where pname='" + user + "'");
                if (Recount > 0)
                {
                    flag = true;
                }
            }

            string u = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            if (!string.IsNullOrEmpty(u))
            {
                string comp = BLL.CommonFunction.Str.StrEncode.FormatStr(u);

                //防止企业用户查看其他企业的详细信息
                SqlDataReader dr_qyname = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select qyname from Company_Login where qyname = '" + SqlQuote(pname) + "'");
                if (dr_qyname.Read())
                {
                    if (comp == dr_qyname["qyname"].ToString())
                    {
                        flag = true;
                    }
                }
                dr_qyname.Close();

            }




            //如何确定是否念联系方式被屏蔽
            if (flag)
            {

                Contact = Contact + "<li><label>联 系 人：</label>" + GetDBSrtingData(dr["qylxr"], "-") + "</li>";

                string[] ary = dr["ShoworDisable"].ToString().Split(new char[] { ',' });

        

                #region//关于手机

                string s_mobile = "";
                if (ary[0] == "s_lxdh")
                {                  
                    s_mobile = "<img src=\"/ascx/ShowPhone.aspx?value=" + ShowPhone.EncodingToBase64(GetDBSrtingData(dr["qylxmobile"], "-")) + "\" align=\"absbottom\" />";
                }
                else
                {
                    s_mobile = "该企业设置不公开该项";
                }


                #endregion

                #region//固定电话
                Contact = Contact + "<li><label>固　　话：</label><img src=\"/ascx/ShowPhone.aspx?value=" + ShowPhone.EncodingToBase64(GetDBSrtingData(dr["qycz"], "-")) + "\" align=\"absbottom\" /></li>";
                Contact = Contact + "<li><label>手　　机：</label>" + s_mobile + "</li>";
                #endregion


                #region//电子邮件
                string s_email = "";
                if (ary[1] == "s_email")
                {
                    s_email = "<img src=\"/ascx/ShowPhone.aspx?value=" + ShowPhone.EncodingToBase64(GetDBSrtingData(dr["qyemail"], "-")) + "\" align=\"absbottom\" />";
                }
                else
                {
                    s_email = "该企业设置不公开该项";
                }
                Contact = Contact + "<li><label>公司邮箱：</label>" + s_email + "</li>";

                #endregion

                Contact = Contact + "<li><label>公司网页：</label>" + GetDBSrtingData(dr["qyhttp"].ToString().Replace("http://", ""), "-") + "</li>";
                Contact = Contact + "<li><label>公司地址：</label>" + GetDBSrtingData(dr["qydizhi"], "-") + "</li>";



                //地图输出
                string mapKey = dr["mapKey"].ToString();
                if (!string.IsNullOrEmpty(mapKey))
                {
                    map = "<div style=\"height:250px;width:100%;border:1px solid gray\" id=\"baidu_container\"></div>";
                    map += "\r\n<script type=\"text/javascript\">";
                    map += "\r\nvar map = new BMap.Map(\"baidu_container\");";
                    map += "\r\nvar point = new BMap.Point("+mapKey+");";
                    map += "\r\nvar marker = new BMap.Marker(point);   ";//加载标注，再把点击事件放在标注事件下
                    map += "\r\nvar label = new BMap.Label(\"点击查看详情\",{offset:new BMap.Size(20,-10)});"; //创建文本标注对象//偏移量
                    map += "\r\nmarker.setLabel(label);";//添加text标注
                    map += "\r\nmap.centerAndZoom(point, 15);";
                    map += "\r\nmap.addOverlay(marker);";

                    map += "\r\nvar sContent =\"" + company_name + "\"";
                    map += "\r\nvar infoWindow = new BMap.InfoWindow(sContent);  // 创建信息窗口对象";
                    map += "\r\n marker.addEventListener(\"click\", function () {";
                    map += "\r\nthis.openInfoWindow(infoWindow);";
                    map += "\r\n });    ";
                    map += "\r\n</script>";
                }
            }
            else
            {
                Contact = "提示：查看联系方式前, 请先首先登录, 或确认完成了注册步骤. 如果您还不是会员, 请<a href=\"/m/Person/register\">免费注册</a>";
            }


            TemplateItem.Add(new TemplateReplaceItem
            {
                ItemName = "company-contact",
                ItemText = Contact
            });


            TemplateItem.Add(new TemplateReplaceItem
            {
                ItemName = "company-map",
                ItemText = map
            });

            //将招聘信息查询出来


            string invite_sql = "select top 10 a.[id] as PostID,a.[qyname] as CompanyPname,a.[zpzw] as PostName,zprs,isnull(st.name,'面议') as Salary,isnull(ex.name,'') as gzyear, a.zpfromid as FromCityName,a.[overtime],a.[uptime] as AddTime,isnull(c.qyname,'') as CompanyName ";
            invite_sql += "from [invite_info] a   ";
            invite_sql += "left join Company_Basemeans c on a.qyname=c.pname  ";
            invite_sql += "left join ExperienceType ex on ex.id=a.ExperienceID ";
            invite_sql += "left join SalaryType st on st.id=a.SalaryTypeID ";


            invite_sql = invite_sql + " where a.qyname='" + SqlQuote(pname) + "' and a.zpzw<>'' order by uptime desc";
            Job_List_Template1.BindByDataTable(MyDataSet(invite_sql, "t3").Tables[0]);












        }







        private string GetDBSrtingData(object o, string Default)
        {
            if (o == null)
            {
                return Default;
            }

            string value = o.ToString().Trim();
            if (value == "")
            {
                return Default;
            }

            return value;
        }

        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }


}
