using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Code;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company;
using HHLimit.CsLimit;
using BrivaNor.BLL.CommonFunction.Str;


namespace BrivaNor.Company.Profile
{
    /// <summary>
    /// 企业基本资料
    /// </summary>
    public class UC_CompanyDetails : System.Web.UI.UserControl
    {
        protected TextBox t_CompanyName;
        protected RequiredFieldValidator RequiredFieldValidator6;
        public UC.Ctrls.DropDownList DDL_CompanyTypeID;
        public UC.Ctrls.DropDownList DDL_TradeID;
        public UC.Ctrls.PopDivSelecter DDL_CityID;
        protected TextBox t_RegisterMoney;
        protected RequiredFieldValidator RequiredFieldValidator1;
        public UC.Ctrls.DropDownList DDL_CompanySizeTypeID;
        protected TextBox t_CompanyStartDate;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected CheckBoxList cb_Fuli;
        protected TextBox t_Introduce;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected ImageButton btn_save;
        protected ImageButton btn_next_step;

        #region 设置属性

        /// <summary>
        /// 警告方式，0为js，1为rich弹窗
        /// </summary>
        public String AlertType
        {
            set { ViewState["AlertType"] = value; }
            get
            {
                if (ViewState["AlertType"] == null)
                {
                    return "1";
                }
                return ViewState["AlertType"].ToString();
            }
        }

        /// <summary>
        /// 公司帐号
        /// </summary>
        public String  CompanyPname
        {
            set { ViewState["CompanyPname"] = value; }
            get { return ViewState["CompanyPname"].ToString(); }
        }


        /// <summary>
        /// 完成后跳转URL
        /// </summary>
        public String FinishedGoURL
        {
            set { ViewState["FinishedGoURL"] = value; }
            get
            {
                if (ViewState["FinishedGoURL"] == null)
                {
                    return "";
                }
                return ViewState["FinishedGoURL"].ToString();
            }
        }
        

        #endregion

        #region 初始化

     
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                FillData();

                //是否存在
                Class1 n = new Class1();
                String action = n.q("action");
                if (action == "isexistCompanyName")
                {
                    Company_Basemeans b = new Company_Basemeans();
                    System.Data.DataTable dt = b.GetList("qyname='" + SqlQuote(Convert.ToString(n.F("name"))) + "' and pname !='"+SqlQuote(CompanyPname)+"'  ").Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        //已经存在
                        n.JsonWrite(-1, "企业名已经存在了，请换一个吧");
                    }
                    return;


                }


            }

        }

        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void FillData()
        {
            DDL_CompanySizeTypeID.IntItems(DictionaryType.企业人数);
            DDL_TradeID.IntItems(DictionaryType.招聘岗位);
            DDL_CompanyTypeID.IntItems(DictionaryType.企业性质);
            DDL_CityID.DictionaryType = DictionaryType.工作地点;
            DDL_CityID.ViewType = UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_CityID.MaxSelectedItemsNum = 1;

            System.Data.DataTable dtTemp = BrivaNor.BLL.Company.Company.GetCompanyDetails(CompanyPname);
            if (dtTemp.Rows.Count > 0)
            {
                System.Data.DataRow dr = dtTemp.Rows[0];

                t_CompanyName.Text = dr["qyname"].ToString();

                t_CompanyStartDate.Text = dr["qycltime"] is DBNull ? "" : Convert.ToDateTime(dr["qycltime"]).ToString("yyyy-MM-dd");
                t_RegisterMoney.Text = dr["qymoney"].ToString();

                t_Introduce.Text = dr["qyjj"].ToString();

                //选择
                DDL_CityID.SelectItem = new System.Web.UI.WebControls.ListItem("", dr["qyfromid"].ToString());
                DDL_CompanySizeTypeID.SelectItem = new System.Web.UI.WebControls.ListItem("", dr["CompanySizeTypeID"].ToString());
                DDL_TradeID.SelectItem = new System.Web.UI.WebControls.ListItem("", dr["TradeID"].ToString());
                DDL_CompanyTypeID.SelectItem = new System.Web.UI.WebControls.ListItem("", dr["CompanyTypeID"].ToString());

                //福利待遇
                String bztx = dr["bztx"].ToString();
                for (int i = 0; i < cb_Fuli.Items.Count; i++)
                {
                    if (bztx.Contains(cb_Fuli.Items[i].Value))
                    {
                        cb_Fuli.Items[i].Selected = true;
                    }
                }
            }

            else
            {
                Response.Redirect("~/");
            }
        }
        #endregion

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            if (CheckInput())
            {
                int CompanySizeTypeID = Convert.ToInt32(DDL_CompanySizeTypeID.SelectItem.Value);
                int qyhy = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                int qyxz = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                int HostClass = Convert.ToInt32(DDL_CityID.SelectItem.Value);
                int qymoney = Convert.ToInt32(t_RegisterMoney.Text.Trim());
                DateTime qycltime = Convert.ToDateTime(t_CompanyStartDate.Text.Trim());
                String qyname = StrEncode.FormatStr(t_CompanyName.Text.Trim());
                String qyjj = StrEncode.FormatStr(t_Introduce.Text.Trim());
                String bztx = "";
                for (int i = 0; i < cb_Fuli.Items.Count; i++)
                {
                    if (cb_Fuli.Items[i].Selected)
                    {
                        bztx += "," + cb_Fuli.Items[i].Value;
                    }


                }
                String name001 = Request.Cookies["CompanyUser"]["name"];

                Code.Company_Login c = new Code.Company_Login(name001);
                c.HostClass = HostClass;
                c.HostName = DDL_CityID.SelectItem.Text;
                c.Update();

                BrivaNor.BLL.Company.Company.UpdateDetails(CompanyPname, CompanySizeTypeID, qyhy, qyxz, HostClass, qycltime, qyname, qymoney, qyjj, bztx);
                if (string.IsNullOrEmpty(FinishedGoURL))
                {
                    if (AlertType == "1")
                    {
                        Js.RichJsWindows(this, "企业信息已经保存！");
                    }
                    else
                    {
                        Js.JsWindows("企业信息已经保存！");
                    }

                }
                else
                {
                    Response.Redirect(FinishedGoURL);
                }


            }
        }

        public void Set_Register_model()
        {
            btn_next_step.Visible = true;
            btn_save.Visible = false;
        }

        /// <summary>
        /// 检查输入
        /// </summary>
        /// <returns></returns>
        private Boolean CheckInput()
        {
            if (t_CompanyName.Text.Trim() == "")
            {
                if (AlertType == "1")
                {
                    Js.RichJsWindows(this, "请填写企业名称！");
                }
                else
                {
                    Js.JsWindows("请填写企业名称！");
                }
                return false;
            }

            try
            {
                int i = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                if (i <= 0)
                {
                    if (AlertType == "1")
                    {
                        Js.RichJsWindows(this, "请选择企业类型！");
                    }
                    else
                    {
                        Js.JsWindows("请选择企业类型！");
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (AlertType == "1")
                {
                    Js.RichJsWindows(this, "请选择企业类型！");
                }
                else
                {
                    Js.JsWindows("请选择企业类型！");
                }
                return false;
            }

            try
            {
                int i = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                if (i <= 0)
                {
                    if (AlertType == "1")
                    {
                        Js.RichJsWindows(this, "请选择企业行业！");
                    }
                    else
                    {
                        Js.JsWindows("请选择企业行业！");
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (AlertType == "1")
                {
                    Js.RichJsWindows(this, "请选择企业行业！");
                }
                else
                {
                    Js.JsWindows("请选择企业行业！");
                }
                return false;
            }

            try
            {
                int i = Convert.ToInt32(DDL_CityID.SelectItem.Value);
                if (i <= 0)
                {
                    if (AlertType == "1")
                    {
                        Js.RichJsWindows(this, "请选择所在城市！");
                    }
                    else
                    {
                        Js.JsWindows("请选择所在城市！");
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (AlertType == "1")
                {
                    Js.RichJsWindows(this, "请选择所在城市！");
                }
                else
                {
                    Js.JsWindows("请选择所在城市！");
                }
                return false;
            }

            try
            {
                int i = Convert.ToInt32(t_RegisterMoney.Text);
            }
            catch (Exception ex)
            {
                if (AlertType == "1")
                {
                    Js.RichJsWindows(this, "企业注册资金格式必须是数字！");
                }
                else
                {
                    Js.JsWindows("企业注册资金格式必须是数字！");
                }
                return false;
            }

            try
            {
                int i = Convert.ToInt32(DDL_CompanySizeTypeID.SelectItem.Value);
                if (i <= 0)
                {

                    if (AlertType == "1")
                    {
                        Js.RichJsWindows(this, "请选择企业人数！");
                    }
                    else
                    {
                        Js.JsWindows("请选择企业人数！");
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {

                if (AlertType == "1")
                {
                    Js.RichJsWindows(this, "请选择企业人数！");
                }
                else
                {
                    Js.JsWindows("请选择企业人数！");
                }
                return false;
            }

            try
            {
                DateTime t = Convert.ToDateTime(t_CompanyStartDate.Text.Trim());
            }
            catch (Exception ex)
            {
                if (AlertType == "1")
                {
                    Js.RichJsWindows(this, "成立时间格式不正确！");
                }
                else
                {
                    Js.JsWindows("成立时间格式不正确！");
                }
                return false;
            }

            return true;
        }


    }

}
