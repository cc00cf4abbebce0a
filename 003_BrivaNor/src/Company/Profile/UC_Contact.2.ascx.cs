using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Company.Profile
{
    /// <summary>
    /// 联系方式
    /// </summary>
    public class UC_Contact : System.Web.UI.UserControl
    {
        protected Label l_Contact_Email;
        protected TextBox t_Contact_Person;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox t_Contact_Fax;
        protected TextBox t_Contact_Mobile;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox t_Contact_QQ;
        protected TextBox t_Contact_Address;
        protected TextBox t_Contact_WebSite;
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
        public String CompanyPname
        {
            set { ViewState["CompanyPname"] = value; }
            get { return ViewState["CompanyPname"].ToString(); }
        }


        /// <summary>
        /// 完成后单击
        /// </summary>
        public String FinishedGoURL
        {
            set { ViewState["FinishedGoURL"] = value; }
            get {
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
                
            }
        }

        private void FillData()
        {
            System.Data.DataTable dtTemp = BrivaNor.BLL.Company.Company.GetCompanyDetails(CompanyPname);
            if (dtTemp.Rows.Count > 0)
            {
                System.Data.DataRow dr = dtTemp.Rows[0];

                l_Contact_Email.Text = dr["qyemail"].ToString();
                t_Contact_Person.Text= dr["qylxr"].ToString();
                
                t_Contact_Mobile.Text= dr["qylxmobile"].ToString();
                t_Contact_Fax.Text = dr["qycz"].ToString();
                t_Contact_QQ.Text= dr["qyqq"].ToString();
                t_Contact_Address.Text= dr["qydizhi"].ToString();
                t_Contact_WebSite.Text= dr["qyhttp"].ToString();
                
                
            }
            else
            {
                Response.Redirect("~/");
            }
        }

      


        #endregion

        public void Set_Register_model()
        {
            btn_next_step.Visible = true;
            btn_save.Visible = false;
        }


        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            String qylxr = t_Contact_Person.Text.Trim();
            String dianhua = "";
            String email= "";
            String mobile= t_Contact_Mobile.Text.Trim() ;
            String fax= t_Contact_Fax.Text.Trim();
            String qq= t_Contact_QQ.Text.Trim();
            String pname= CompanyPname;
            String dic= t_Contact_Address.Text.Trim();
            String http= t_Contact_WebSite.Text.Trim().ToLower();

            //http自动加http://
            if (http != "" && !http.StartsWith("http://"))
            {
                http = "http://" + http;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(mobile, @"^[1]+[3,5,8,7]+\d{9}"))
            {
                Js.RichJsWindows(this, "手机号码格式不正确！");
                return;
            }

            BrivaNor.BLL.Company.Company.UpdateContact(CompanyPname, qylxr, dianhua, email, mobile, fax, qq, dic, http);
            if (string.IsNullOrEmpty(FinishedGoURL))
            {
                if (AlertType == "1")
                {
                    Js.RichJsWindows(this, "联系方式已经保存！");
                }
                else
                {
                    Js.JsWindows("联系方式已经保存！");
                }
                FillData();
            }
            else
            {
                Response.Redirect(FinishedGoURL);
            }

        }

    }
}
