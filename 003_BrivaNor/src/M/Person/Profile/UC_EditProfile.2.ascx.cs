using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;

namespace BrivaNor.M.Person.Profile
{
    /// <summary>
    /// Profile editor for a job seeker. It loads the detail row for UserPname on first display and
    /// writes it back through two BLL updates when saved.
    /// </summary>
    public class UC_EditProfile : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator14;
        protected System.Web.UI.WebControls.TextBox t_RealName;
        protected System.Web.UI.WebControls.RadioButtonList DDL_Sex;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_PersonNowStatus;
        protected System.Web.UI.WebControls.RadioButtonList zhicheng;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected BrivaNor.BLL.Ctrls.TextBox_Html5_Date t_Birthday;
        protected System.Web.UI.WebControls.TextBox t_HuJi;
        protected System.Web.UI.WebControls.TextBox t_XianJuDi;
        public System.Web.UI.WebControls.RegularExpressionValidator reg_IdCode;
        public System.Web.UI.WebControls.TextBox t_IdCode;
        protected System.Web.UI.WebControls.TextBox t_Race;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_PoliticalLandscapeID;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected System.Web.UI.WebControls.TextBox t_Professional;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_EducationTypeID;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_Langid;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_Langlevel;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
        protected System.Web.UI.WebControls.TextBox t_School;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_WorkYears;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox t_Nengli;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox t_Personintro;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.TextBox t_Mobile;
        protected System.Web.UI.WebControls.CheckBox cb_yc_lxdh;
        protected System.Web.UI.WebControls.TextBox t_Oicq;
        protected System.Web.UI.WebControls.TextBox t_Email;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        protected System.Web.UI.WebControls.Button btn_save;

        public string UserPname
        {
            get
            {
                // This getter has no null check, unlike Email and FinishedGoURL. UserPname must be
                // set before the first load or any save, or ToString throws on a missing ViewState
                // entry.
                return ViewState["UserPname"].ToString();
            }
            set
            {
                ViewState["UserPname"] = value;
            }
        }
        public string Email
        {
            get
            {

                // Returns "" when unset so the contact update never receives null. On a postback
                // the value comes from ViewState, because no text box holds the email.
                return ViewState["Email"] == null ? "" : ViewState["Email"].ToString();
            }
            set
            {
                ViewState["Email"] = value;
            }
        }

        /// <summary>
        /// 当完成此页面后要跳转的地址
        /// </summary>
        public string FinishedGoURL
        {
            get
            {
                if (ViewState["FinishedGoURL"] == null)
                {
                    return "";
                }
                else
                {
                    return ViewState["FinishedGoURL"].ToString();
                }
            }
            set
            {
                ViewState["FinishedGoURL"] = value;
            }
        }
        /// <summary>
        /// The controls are only filled on the first request. On a postback they keep the user's
        /// posted values, so refilling them here would overwrite the edits before the save handler
        /// runs.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {

            if (!Page.IsPostBack)
            {
                IntCtrls();

            }
        }
        /// <summary>
        /// 初始化一些控件
        /// </summary>
        void IntCtrls()
        {
            DDL_PersonNowStatus.IntItems(Model.Dictionary.Enums.DictionaryType.personnowstatus);
            DDL_PoliticalLandscapeID.IntItems(Model.Dictionary.Enums.DictionaryType.politicallandscapeid);
            DDL_EducationTypeID.IntItems(Model.Dictionary.Enums.DictionaryType.educationtypeid);
            DDL_Langid.IntItems(Model.Dictionary.Enums.DictionaryType.langid);
            DDL_WorkYears.IntItems(Model.Dictionary.Enums.DictionaryType.work_years);

            // Language level is a fixed list rather than a dictionary type, and Text equals Value.
            // The stored Langlevel is therefore the label itself, and a saved value matches an
            // item only if the label is unchanged.
            List<ListItem> l = new List<ListItem>();
            l.Add(new ListItem() { Text = "一般", Value = "一般" });
            l.Add(new ListItem() { Text = "良好", Value = "良好" });
            l.Add(new ListItem() { Text = "优秀", Value = "优秀" });

            DDL_Langlevel.IntItems(l);

            DataTable dt = BLL.Person.Profile.GetPersonDetails(this.UserPname);
            //如果查询得到简历详细信息

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                DDL_Sex.SelectedValue = dr["Sex"].ToString();
                // SelectItem is matched by Value only, which is why Text is left empty in each of
                // these items.
                DDL_Langlevel.SelectItem = new System.Web.UI.WebControls.ListItem() { Text = "", Value = dr["Langlevel"].ToString() };
                DDL_PersonNowStatus.SelectItem = new System.Web.UI.WebControls.ListItem() { Text = "", Value = dr["PersonNowStatus"].ToString() };
                DDL_PoliticalLandscapeID.SelectItem = new System.Web.UI.WebControls.ListItem() { Text = "", Value = dr["PoliticalLandscapeID"].ToString() };
                DDL_EducationTypeID.SelectItem = new System.Web.UI.WebControls.ListItem() { Text = "", Value = dr["EducationTypeID"].ToString() };
                DDL_Langid.SelectItem = new System.Web.UI.WebControls.ListItem() { Text = "", Value = dr["Langid"].ToString() };
                DDL_WorkYears.SelectItem = new System.Web.UI.WebControls.ListItem() { Text = "", Value = dr["WorkYears"].ToString() };

                ((System.Web.UI.WebControls.TextBox)this.t_Birthday).Text = dr["Birthday"] is DBNull ? "" : Convert.ToDateTime(dr["Birthday"]).ToString("yyyy-MM-dd").Replace("/", "-");
                // An empty stored email falls back to the user name. With no detail row, the else
                // branch does the same, so Email is never empty after the first load.
                this.Email = dr["Email"].ToString() == "" ? this.UserPname : dr["Email"].ToString();
                this.t_HuJi.Text = dr["HuJi"].ToString();
                this.t_IdCode.Text = dr["IdCode"].ToString();
                this.t_Mobile.Text = dr["Mobile"].ToString();
                this.t_Nengli.Text = dr["Nengli"].ToString();
                this.t_Oicq.Text = dr["Oicq"].ToString();
                this.t_Personintro.Text = dr["Personintro"].ToString();
                this.t_Professional.Text = dr["Professional"].ToString();
                this.t_Race.Text = dr["Race"].ToString();
                this.t_RealName.Text = dr["RealName"].ToString();
                this.t_School.Text = dr["School"].ToString();
                this.t_XianJuDi.Text = dr["XianJuDi"].ToString();

                // ShowOrDisable is a comma list and only its first entry is read. The contact
                // number is shown (box unchecked) only when that entry is exactly "s_lxdh"; any
                // other first entry checks the box.
                string reArgs = dr["ShowOrDisable"].ToString();
                //如果字段不为空
                if (!string.IsNullOrEmpty(reArgs))
                {
                    string[] ch_reArgs = reArgs.Split(',');
                    cb_yc_lxdh.Checked = ch_reArgs[0] != "s_lxdh" ? true : false;

                }

            }
            else ///如果没有相请详细信息
            {


                this.Email = this.UserPname;

            }
        }
        protected void btn_save_click(object sender, System.EventArgs e)
        {
            SaveProfile();

        }
        /// <summary>
        /// Saving runs only after CheckInput has proved that every Convert below will succeed,
        /// apart from the checks it does not make.
        /// </summary>
        void SaveProfile()
        {
            if (CheckInput())
            {

                string sex = BLL.CommonFunction.Str.StrEncode.FormatStr(this.DDL_Sex.SelectedValue);
                string Langlevel = BLL.CommonFunction.Str.StrEncode.FormatStr(this.DDL_Langlevel.SelectItem.Value);
                int personnowstatus = Convert.ToInt32(this.DDL_PersonNowStatus.SelectItem.Value);
                int PoliticalLandscapeID = Convert.ToInt32(DDL_PoliticalLandscapeID.SelectItem.Value);
                int EducationTypeID = Convert.ToInt32(DDL_EducationTypeID.SelectItem.Value);
                int Langid = Convert.ToInt32(DDL_Langid.SelectItem.Value);
                // This reads SelectedItemValue while CheckInput tested SelectItem.Value. Both must
                // stay on the same property, or a value that passed the check could still fail
                // here.
                int WorkYears = Convert.ToInt32(this.DDL_WorkYears.SelectedItemValue);
               // This throws if no radio item is selected, because SelectedItem is then null and
               // CheckInput does not test it.
               var zhichengName = this.zhicheng.SelectedItem.Text;

                DateTime Birthday = Convert.ToDateTime(((System.Web.UI.WebControls.TextBox)this.t_Birthday).Text.Trim());
                string HuJi = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_HuJi.Text.Trim());
                string IdCode = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_IdCode.Text.Trim()).ToUpper();

                string Nengli = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Nengli.Text.Trim());
                string Personintro = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Personintro.Text.Trim());
                string Professional = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Professional.Text.Trim());
                string Race = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Race.Text.Trim());
                string RealName = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_RealName.Text.Trim());
                string School = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_School.Text.Trim());
                string XianJuDi = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_XianJuDi.Text.Trim());

                string Mobile = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Mobile.Text.Trim());
                // Address is always sent as an empty string, and Email comes from the property
                // rather than a text box.
                string Address = "";

                string Oicq = BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Oicq.Text.Trim());

                // Contact details are written before the profile. If the second call throws, the
                // contact change is already stored.
                BLL.Person.Profile.UpdateContactDetails(UserPname, Email, Address, Oicq, cb_yc_lxdh.Checked);

                BLL.Person.Profile.UpdateProfileDetails2
                (UserPname, sex, Langlevel, personnowstatus, PoliticalLandscapeID, EducationTypeID,
                  Langid, WorkYears, Birthday, HuJi, IdCode, Nengli, Personintro, Professional,
                 Race, RealName, School, zhichengName, XianJuDi);




                //如果没有指定完成后跳转的地址
                if (string.IsNullOrEmpty(FinishedGoURL))
                {
                    string backUrl = "";
                    string title = "";
                    //检查第四简历步骤是否完成
                    if (!BLL.Person.Profile.CheckPersonDetailsStep4Mobile(this.UserPname, ref backUrl, ref title))
                    {
                        BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "个人信息已经保存！<br>" + backUrl, title);
                    }
                    else
                    {
                        BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "个人信息已经保存！");
                    }
                }
                else
                {
                    Response.Redirect(FinishedGoURL);
                }

            }

        }
        /// <summary>
        /// Each try block exists only to see whether the later Convert in SaveProfile would throw.
        /// The first failure shows its message and stops the save.
        /// </summary>
        bool CheckInput()
        {
            try
            {
                DateTime date = Convert.ToDateTime(((System.Web.UI.WebControls.TextBox)this.t_Birthday).Text.Trim());
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "生日格式不正确！");
                return false;

            }


            try
            {
                int v = Convert.ToInt32(this.DDL_PersonNowStatus.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择工作状态！");
                return false;
            }
            try
            {
                int v = Convert.ToInt32(this.DDL_PoliticalLandscapeID.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择政治面貌！");
                return false;
            }

            try
            {
                int v = Convert.ToInt32(this.DDL_EducationTypeID.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择最高学历！");
                return false;
            }

            try
            {
                int v = Convert.ToInt32(this.DDL_Langid.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择擅长语言！");
                return false;
            }

            try
            {
                int v = Convert.ToInt32(this.DDL_WorkYears.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "工作经验填写不正确！");
                return false;
            }
            //手机号码格式不正确
            if (!System.Text.RegularExpressions.Regex.IsMatch(t_Mobile.Text, @"^[1]+[3,5,8,7]+\d{9}"))
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "手机号码格式不正确！");
                return false;
            }
            return true;

        }

        /// <summary>
        /// 保存并继续
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_save_Click1(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            SaveProfile();
        }
    }
}
