using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Person;
using BrivaNor.UC.Ctrls;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.CommonFunction.Str;
namespace BrivaNor.Person.Profile
{
    public class UC_EditProfile : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.TextBox t_RealName;
        protected RequiredFieldValidator RequiredFieldValidator14;
        protected RadioButtonList DDL_Sex;
        public BrivaNor.UC.Ctrls.DropDownList DDL_PersonNowStatus;
        protected RadioButtonList zhicheng;
        protected System.Web.UI.WebControls.TextBox t_Birthday;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox t_HuJi;
        protected System.Web.UI.WebControls.TextBox t_XianJuDi;
        public System.Web.UI.WebControls.TextBox t_IdCode;
        public RegularExpressionValidator reg_IdCode;
        protected System.Web.UI.WebControls.TextBox t_Race;
        public BrivaNor.UC.Ctrls.DropDownList DDL_PoliticalLandscapeID;
        protected System.Web.UI.WebControls.TextBox t_Professional;
        protected RequiredFieldValidator RequiredFieldValidator3;
        public BrivaNor.UC.Ctrls.DropDownList DDL_EducationTypeID;
        public BrivaNor.UC.Ctrls.DropDownList DDL_Langid;
        protected RadioButtonList DDL_Langlevel;
        protected System.Web.UI.WebControls.TextBox t_School;
        protected RequiredFieldValidator RequiredFieldValidator5;
        public BrivaNor.UC.Ctrls.DropDownList DDL_WorkYears;
        protected System.Web.UI.WebControls.TextBox t_Nengli;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected System.Web.UI.WebControls.TextBox t_Personintro;
        protected HtmlInputCheckBox yc_lxdh;
        protected System.Web.UI.WebControls.TextBox t_Oicq;
        protected System.Web.UI.WebControls.TextBox t_Email;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected ImageButton btn_save;
        public string Mobile = null;
        public string AlertType
        {
            set { ViewState["AlertType"] = value; }
            get
            {
                if (ViewState["AlertType"] == null)
                    return "1";
                else
                    return ViewState["AlertType"].ToString();
            }
        }

        public string UserPname
        {
            get { return ViewState["UserPname"].ToString(); }
            set { ViewState["UserPname"] = value; }
        }
        public string Email
        {
            get { return ViewState["Email"] == null ? "" : ViewState["Email"].ToString(); }
            set { ViewState["Email"] = value; }
        }
        public string FinishedGoURL
        {
            set { ViewState["FinishedGoURL"] = value; }
            get
            {
                if (ViewState["FinishedGoURL"] == null)
                    return "";
                else
                    return ViewState["FinishedGoURL"].ToString();
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                IntCtrls();
            }
        }
        private void IntCtrls()
        {
            DDL_PersonNowStatus.IntItems(DictionaryType.个人当前状况DICT10);
            DDL_PoliticalLandscapeID.IntItems(DictionaryType.政治面貌类型DICT14);
            DDL_EducationTypeID.IntItems(DictionaryType.教育程度DICT4);
            DDL_Langid.IntItems(DictionaryType.外语种类DICT15);
            DDL_WorkYears.IntItems(DictionaryType.经验DICT3);
            List<ListItem> itemlist = new List<ListItem>();
            DataTable dataTable = BrivaNor.BLL.Person.Profile.GetPersonDetails(UserPname);
            if (dataTable.Rows.Count > 0)
            {
                DataRow dataRow = dataTable.Rows[0];
                DDL_Sex.SelectedValue = dataRow["Sex"].ToString();
                DDL_Langlevel.SelectedValue = dataRow["Langlevel"].ToString();
                DDL_PersonNowStatus.SelectItem = new ListItem { Text = "", Value = dataRow["PersonNowStatus"].ToString() };
                DDL_PoliticalLandscapeID.SelectItem = new ListItem { Text = "", Value = dataRow["PoliticalLandscapeID"].ToString() };
                DDL_EducationTypeID.SelectItem = new ListItem { Text = "", Value = dataRow["EducationTypeID"].ToString() };
                DDL_Langid.SelectItem = new ListItem { Text = "", Value = dataRow["Langid"].ToString() };
                DDL_WorkYears.SelectItem = new ListItem { Text = "", Value = dataRow["WorkYears"].ToString() };
                zhicheng.SelectedValue = dataRow["zhicheng"].ToString();
                t_Birthday.Text = (dataRow["Birthday"] is System.DBNull) ? "" : Convert.ToDateTime(dataRow["Birthday"]).ToString("yyyy-MM-dd").Replace("/", "-");

                t_HuJi.Text = dataRow["HuJi"].ToString();
                t_IdCode.Text = dataRow["IdCode"].ToString();
                t_Email.Text = dataRow["Email"].ToString();
                t_Nengli.Text = dataRow["Nengli"].ToString();
                t_Oicq.Text = dataRow["Oicq"].ToString();
                t_Personintro.Text = dataRow["Personintro"].ToString();
                t_Professional.Text = dataRow["Professional"].ToString();
                t_Race.Text = dataRow["Race"].ToString();
                Mobile = dataRow["Mobile"].ToString();
                t_RealName.Text = dataRow["RealName"].ToString();
                t_School.Text = dataRow["School"].ToString();
                t_XianJuDi.Text = dataRow["XianJuDi"].ToString();
                string ShowOrDisable = dataRow["ShowOrDisable"].ToString();
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        private void SaveProfile()
        {
            if (CheckInput())
            {
                //--------------个人信息-----------------
                string Sex = StrEncode.FormatStr(DDL_Sex.SelectedValue);
                string Langlevel = StrEncode.FormatStr(DDL_Langlevel.SelectedValue);
                int PersonNowStatus = Convert.ToInt32(DDL_PersonNowStatus.SelectItem.Value);
                int PoliticalLandscapeID = Convert.ToInt32(DDL_PoliticalLandscapeID.SelectItem.Value);
                int EducationTypeID = Convert.ToInt32(DDL_EducationTypeID.SelectItem.Value);
                int Langid = Convert.ToInt32(DDL_Langid.SelectItem.Value);
                int WorkYears = Convert.ToInt32(DDL_WorkYears.SelectedItemValue);
                String zhichengStr = zhicheng.SelectedItem.Text;
                DateTime Birthday = Convert.ToDateTime(t_Birthday.Text.Trim());
                string HuJi = StrEncode.FormatStr(t_HuJi.Text.Trim());
                string IdCode = StrEncode.FormatStr(t_IdCode.Text.Trim()).ToUpper();
                string Nengli = StrEncode.FormatStr(t_Nengli.Text.Trim());
                string Personintro = StrEncode.FormatStr(t_Personintro.Text.Trim());
                string Professional = StrEncode.FormatStr(t_Professional.Text.Trim());
                string Race = StrEncode.FormatStr(t_Race.Text.Trim());
                string RealName = StrEncode.FormatStr(t_RealName.Text.Trim());
                string School = StrEncode.FormatStr(t_School.Text.Trim());
                string XianJuDi = StrEncode.FormatStr(t_XianJuDi.Text.Trim());
                string Email = StrEncode.FormatStr(t_Email.Text.Trim());

                string Tel = "";

                string Oicq = StrEncode.FormatStr(t_Oicq.Text.Trim());

                BrivaNor.BLL.Person.Profile.UpdateContactDetails(UserPname, Email, Tel, Oicq, false);
                BrivaNor.BLL.Person.Profile.UpdateProfileDetails2(UserPname,
                    Sex, Langlevel, PersonNowStatus, PoliticalLandscapeID, EducationTypeID, Langid, WorkYears, Birthday, HuJi, IdCode, Nengli, Personintro,
                    Professional, Race, RealName, School, zhichengStr, XianJuDi);
                if (string.IsNullOrEmpty(FinishedGoURL))
                {
                    if (AlertType == "1")
                        BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "个人信息已经保存！");
                    else
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("个人信息已经保存！");
                }
                else
                {
                    Response.Redirect(FinishedGoURL);
                }
            }
        }
        /// <summary>
        /// 输入验证
        /// </summary>
        /// <returns></returns>
        private bool CheckInput()
        {
           try
            {
                DateTime Birthday = Convert.ToDateTime(t_Birthday.Text.Trim());
            }
            catch (Exception)
            {
                if (AlertType == "1")
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "生日格式不正确！");
                else
                    BLL.CommonFunction.WebPage.Js.JsWindows("生日格式不正确！");
                return false;
            }
            try
            {
                int PersonNowStatus = Convert.ToInt32(DDL_PersonNowStatus.SelectItem.Value);
            }
            catch (Exception)
            {
                if (AlertType == "1")
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择工作状态！");
                else
                    BLL.CommonFunction.WebPage.Js.JsWindows("请选择工作状态！");
                return false;
            }
            try
            {
                int PoliticalLandscapeID = Convert.ToInt32(DDL_PoliticalLandscapeID.SelectItem.Value);
            }
            catch (Exception)
            {
                if (AlertType == "1")
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择政治面貌！");
                else
                    BLL.CommonFunction.WebPage.Js.JsWindows("请选择政治面貌！");
                return false;
            }
            try
            {
                int EducationTypeID = Convert.ToInt32(DDL_EducationTypeID.SelectItem.Value);
            }
            catch (Exception)
            {
                if (AlertType == "1")
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择最高学历！");
                else
                    BLL.CommonFunction.WebPage.Js.JsWindows("请选择最高学历！");
                return false;
            }
            try
            {
                int Langid = Convert.ToInt32(DDL_Langid.SelectItem.Value);
            }
            catch (Exception)
            {
                if (AlertType == "1")
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择擅长语言！");
                else
                    BLL.CommonFunction.WebPage.Js.JsWindows("请选择擅长语言！");
                return false;
            }
            try
            {
                int WorkYears = Convert.ToInt32(DDL_WorkYears.SelectItem.Value);
            }
            catch (Exception)
            {
                if (AlertType == "1")
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "工作经验填写不正确！");
                else
                    BLL.CommonFunction.WebPage.Js.JsWindows("请选择工作经验！");
                return false;
            }

            return true;
        }
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            SaveProfile();
        }
    }
}
